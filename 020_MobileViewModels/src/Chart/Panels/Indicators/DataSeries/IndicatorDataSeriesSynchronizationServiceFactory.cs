/*
 * Single-instance factory that bundles the main-thread and UI-thread series arrays into a
 * parameters object. It builds a new IndicatorDataSeriesSynchronizationService from that object,
 * passing on the single-series factory injected here.
 */
using Common.Domain.DataSeries;
using Core.Container.Attributes;
using Mobile.AlgoModel.DataManager;

namespace Mobile.ViewModels.Chart.Panels.Indicators.DataSeries
{
    [Export(InstanceKind.Single, "Chart", typeof(IIndicatorDataSeriesSynchronizationServiceFactory))]
    public class IndicatorDataSeriesSynchronizationServiceFactory
        : IIndicatorDataSeriesSynchronizationServiceFactory
    {
        private readonly ISingleDataSeriesSynchronizationServiceFactory _singleDataSeriesSynchronizationServiceFactory;

        public IndicatorDataSeriesSynchronizationServiceFactory(
            ISingleDataSeriesSynchronizationServiceFactory singleDataSeriesSynchronizationServiceFactory)
        {
            _singleDataSeriesSynchronizationServiceFactory = singleDataSeriesSynchronizationServiceFactory;
        }

        public IIndicatorDataSeriesSynchronizationService Create(
            IndicatorDataSeries[] mainThreadDataSeries,
            IndicatorDataSeries[] uiThreadDataSeries)
        {
            // The service does all its pairing once inside its constructor, so the arrays must
            // already hold every series to synchronize when Create is called.
            return new IndicatorDataSeriesSynchronizationService(
                new IndicatorDataSeriesSynchronizationServiceParameters(mainThreadDataSeries, uiThreadDataSeries),
                _singleDataSeriesSynchronizationServiceFactory);
        }
    }
}
