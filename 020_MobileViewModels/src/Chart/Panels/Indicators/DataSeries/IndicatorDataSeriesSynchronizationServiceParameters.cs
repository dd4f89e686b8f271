/*
 * Immutable holder for the main-thread and UI-thread series arrays passed to the synchronization
 * service constructor.
 */
using Common.Domain.DataSeries;

namespace Mobile.ViewModels.Chart.Panels.Indicators.DataSeries
{
    public class IndicatorDataSeriesSynchronizationServiceParameters
    {
        public IndicatorDataSeriesSynchronizationServiceParameters(
            IndicatorDataSeries[] mainThreadDataSeriesCollection,
            IndicatorDataSeries[] uiThreadDataSeriesCollection)
        {
            // The arrays are stored by reference, not copied, so later writes to their elements
            // are visible through these properties.
            MainThreadDataSeriesCollection = mainThreadDataSeriesCollection;
            UIThreadDataSeriesCollection = uiThreadDataSeriesCollection;
        }

        public IndicatorDataSeries[] MainThreadDataSeriesCollection { get; }
        public IndicatorDataSeries[] UIThreadDataSeriesCollection { get; }
    }
}
