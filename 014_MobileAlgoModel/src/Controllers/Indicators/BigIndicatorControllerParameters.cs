/*
 * Immutable holder for the settings every indicator controller needs: the algorithm type, its
 * parameter values keyed by name, and the data series that receive the indicator's output.
 */
using System.Collections.Generic;
using Common.Domain.DataSeries;

namespace Mobile.AlgoModel.Controllers.Indicators
{
	public class BigIndicatorControllerParameters
	{
		public BigIndicatorControllerParameters(AlgoType algoType, Dictionary<string, object> parameterValues, IEnumerable<IndicatorDataSeries> outputDataSeries)
		{
			AlgoType = algoType;
			ParameterValues = parameterValues;
			OutputDataSeries = outputDataSeries;
		}

		public AlgoType AlgoType { get; }
		public Dictionary<string, object> ParameterValues { get; }
		public IEnumerable<IndicatorDataSeries> OutputDataSeries { get; }
	}
}
