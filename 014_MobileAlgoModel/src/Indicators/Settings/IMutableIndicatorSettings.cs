/*
 * Write side of indicator settings: it updates the parameter values from a dictionary and updates
 * a single line style.
 */
using Mobile.AlgoModel.Indicators.LineStyles;
using System.Collections.Generic;

namespace Mobile.AlgoModel.Indicators.Settings
{
	public interface IMutableIndicatorSettings
	{
		void UpdateParameterValues(Dictionary<string, object> parameterValues);
		void UpdateStyle(IIndicatorLineStyle styleSettings);
	}
}
