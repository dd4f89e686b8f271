/*
 * Creates history and live commands that copy a given record count into a main-thread data
 * manager.
 */
using Common.Domain.Chart.ChartSource;
using Mobile.AlgoModel.DataManager;

namespace Mobile.AlgoModel.Chart
{
	public interface IDataManagerChartSourceCommandFactory
	{
		IChartSourceCommand CreateHistoryCommand(IMainThreadDataManager dataManager, int dataCount);
		IChartSourceCommand CreateLiveCommand(IMainThreadDataManager dataManager, int dataCount);
	}
}
