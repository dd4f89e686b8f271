/*
 * Creates a synchronization service for a main-thread and UI-thread pair of series of one value
 * type.
 */
using Common.Domain.DataSeries;

namespace Mobile.AlgoModel.DataManager
{
	public interface ISingleDataSeriesSynchronizationServiceFactory
	{
		ISingleDataSeriesSynchronizationService Create<T>(WritableDataSeries<T> mainThreadDataSeries, WritableDataSeries<T> uiThreadDataSeries) where T : struct;
	}
}
