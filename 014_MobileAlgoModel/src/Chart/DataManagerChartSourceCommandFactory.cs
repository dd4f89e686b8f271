/*
 * Builds the two chart-source commands that copy data into a main-thread data manager. History
 * commands handle bulk loads and live commands handle the newest records, each bound to one data
 * manager and a record count.
 */
using Common.Domain.Chart.ChartSource;
using Core.Container.Attributes;
using Mobile.AlgoModel.Chart.Visitors;
using Mobile.AlgoModel.DataManager;

namespace Mobile.AlgoModel.Chart
{
	[Export(InstanceKind.Single, typeof(IDataManagerChartSourceCommandFactory))]
	public class DataManagerChartSourceCommandFactory : IDataManagerChartSourceCommandFactory
	{
		public IChartSourceCommand CreateHistoryCommand(IMainThreadDataManager dataManager, int dataCount)
		{
			return new ApplyHistoryToDataManagerCommand(dataManager, dataCount);
		}

		public IChartSourceCommand CreateLiveCommand(IMainThreadDataManager dataManager, int dataCount)
		{
			return new ApplyLiveToDataManagerCommand(dataManager, dataCount);
		}
	}
}
