/*
 * Creates chart data sources with either a new or a supplied data manager.
 */
using Mobile.AlgoModel.DataManager;

namespace Mobile.AlgoModel.Chart
{
	public interface IMainThreadChartDataSourceFactory
	{
		IMainThreadChartDataSource Create();
		IMainThreadChartDataSource Create(IMainThreadDataManager dataManager);
	}
}
