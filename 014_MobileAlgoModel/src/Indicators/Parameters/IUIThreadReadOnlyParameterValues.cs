/*
 * Read-only UI-thread parameter values keyed by name, with an event that is raised on update.
 */
using System;
using System.Collections.Generic;

namespace Mobile.AlgoModel.Indicators.Parameters
{
	public interface IUIThreadReadOnlyParameterValues
	{
		IReadOnlyDictionary<string, object> Values { get; }
		event Action Updated;
	}
}
