/*
 * Application-wide single factory that builds a new chart series controller on each call, passing
 * every argument straight through. MobileBigIndicatorController uses it so each indicator gets its
 * own controller on its own dispatcher.
 */
using System.Collections.Generic;
using Common.Domain.ChartFrames;
using Common.Domain.DataSeries;
using Core.Container.Attributes;
using Mobile.AlgoModel.DataManager;
using Mobile.CrossDomain.Dispatchers;

namespace Mobile.AlgoModel.Controllers
{
	[Export(InstanceKind.Single, typeof (IMobileChartSeriesControllerFactory))]
	public class MobileChartSeriesControllerFactory : IMobileChartSeriesControllerFactory
	{
		public IMobileChartSeriesController Create(string symbolName,
		                                           ChartFramePeriod framePeriod,
		                                           IMainThreadDataManager dataManager,
		                                           IMessageDispatcher messageDispatcher,
		                                           IEnumerable<IndicatorDataSeries> indicatorDataSeries)
		{
			// The caller owns the returned controller and must dispose it to detach its data
			// manager and dispatcher subscriptions.
			return new MobileChartSeriesController(symbolName, framePeriod, dataManager, messageDispatcher, indicatorDataSeries);
		}
	}
}
