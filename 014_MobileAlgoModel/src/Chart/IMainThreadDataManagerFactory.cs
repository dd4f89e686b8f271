/*
 * Creates fresh main-thread data managers for chart data sources.
 */
using Mobile.AlgoModel.DataManager;

namespace Mobile.AlgoModel.Chart
{
	public interface IMainThreadDataManagerFactory
	{
		IMainThreadDataManager Create();
	}
}
