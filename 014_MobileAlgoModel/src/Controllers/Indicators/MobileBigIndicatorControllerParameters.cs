/*
 * Extends the shared indicator parameters with chart-specific inputs: the symbol name, the chart
 * frame period and the main-thread data manager. MobileBigIndicatorController reads these to
 * create its chart series controller and to initialize the indicator wrapper.
 */
using System.Collections.Generic;
using Common.Domain.ChartFrames;
using Common.Domain.DataSeries;
using Mobile.AlgoModel.DataManager;

namespace Mobile.AlgoModel.Controllers.Indicators
{
	public class MobileBigIndicatorControllerParameters : BigIndicatorControllerParameters
	{
		public MobileBigIndicatorControllerParameters(string symbolName,
		                                              ChartFramePeriod framePeriod,
		                                              AlgoType algoType,
		                                              IMainThreadDataManager dataManager,
		                                              Dictionary<string, object> parameterValues,
		                                              IEnumerable<IndicatorDataSeries> outputDataSeries)
			: base(algoType, parameterValues, outputDataSeries)
		{
			SymbolName = symbolName;
			FramePeriod = framePeriod;
			DataManager = dataManager;
		}

		public string SymbolName { get; }
		public ChartFramePeriod FramePeriod { get; }
		/// <summary>
		/// Source of the price history and live bars that the chart series controller forwards to
		/// the indicator.
		/// </summary>
		public IMainThreadDataManager DataManager { get; }
	}
}
