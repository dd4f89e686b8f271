/*
 * Creates main-thread chart data sources that share one chart source repository and command
 * factory, with one factory per lifetime scope. The constructor and both Create overloads assert
 * that they run on the main thread. The sources and data managers they produce are main-thread
 * objects.
 */
using Common.Domain.Chart.ChartSource;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.AlgoModel.DataManager;

namespace Mobile.AlgoModel.Chart
{
	[Export(InstanceKind.PerLifetimeScope, typeof(IMainThreadChartDataSourceFactory))]
	public class MainThreadChartDataSourceFactory : IMainThreadChartDataSourceFactory
	{
		private readonly IMainThreadDataManagerFactory _mainThreadDataManagerFactory;
		private readonly IChartSourceRepository _chartSourceRepository;
		private readonly IDataManagerChartSourceCommandFactory _dataManagerChartSourceCommandFactory;

		public MainThreadChartDataSourceFactory(IMainThreadDataManagerFactory mainThreadDataManagerFactory, IChartSourceRepository chartSourceRepository, IDataManagerChartSourceCommandFactory dataManagerChartSourceCommandFactory)
		{
			ThreadAssert.IsMain();

			_mainThreadDataManagerFactory = mainThreadDataManagerFactory;
			_chartSourceRepository = chartSourceRepository;
			_dataManagerChartSourceCommandFactory = dataManagerChartSourceCommandFactory;
		}

		public IMainThreadChartDataSource Create()
		{
			ThreadAssert.IsMain();
			// Each call gets its own new data manager, so sources built this way never share data.
			var dataManager = _mainThreadDataManagerFactory.Create();

			var source = new MainThreadChartDataSource(dataManager, _chartSourceRepository, _dataManagerChartSourceCommandFactory);
			return source;
		}

		public IMainThreadChartDataSource Create(IMainThreadDataManager dataManager)
		{
			ThreadAssert.IsMain();

			// The supplied manager is used as is; a later Load on the new source will clear its
			// data.
			var source = new MainThreadChartDataSource(dataManager, _chartSourceRepository, _dataManagerChartSourceCommandFactory);
			return source;
		}
	}
}
