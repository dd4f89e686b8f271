/*
 * Creates a synchronization service from two arrays of indicator data series, one for the main
 * thread and one for the UI thread.
 */
using Common.Domain.DataSeries;

namespace Mobile.ViewModels.Chart.Panels.Indicators.DataSeries
{
	public interface IIndicatorDataSeriesSynchronizationServiceFactory
	{
		IIndicatorDataSeriesSynchronizationService Create(IndicatorDataSeries[] mainThreadDataSeries,
			IndicatorDataSeries[] uiThreadDataSeries);
	}
}
