/*
 * Mutable UI-thread parameter values, updated from a name-to-value dictionary.
 */
using System.Collections.Generic;

namespace Mobile.AlgoModel.Indicators.Parameters
{
	public interface IUIThreadParameterValues : IUIThreadReadOnlyParameterValues
	{
		void Update(IReadOnlyDictionary<string, object> values);
	}
}
