/*
 * Creates a chart series controller for one symbol and frame period. The controller is tied to a
 * data manager, a message dispatcher and the given indicator series.
 */
using System.Collections.Generic;
using Common.Domain.ChartFrames;
using Common.Domain.DataSeries;
using Mobile.AlgoModel.DataManager;
using Mobile.CrossDomain.Dispatchers;

namespace Mobile.AlgoModel.Controllers
{
	public interface IMobileChartSeriesControllerFactory
	{
		IMobileChartSeriesController Create(string symbolName, ChartFramePeriod framePeriod, IMainThreadDataManager dataManager, IMessageDispatcher messageDispatcher, IEnumerable<IndicatorDataSeries> indicatorDataSeries);
	}
}
