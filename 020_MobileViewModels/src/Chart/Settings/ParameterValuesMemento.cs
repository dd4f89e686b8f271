/*
 * Parameter values of one indicator, keyed by name, starting as an empty dictionary.
 */
using System.Collections.Generic;

namespace Mobile.ViewModels.Chart.Settings
{
	public class ParameterValuesMemento
	{
		public Dictionary<string, object> Values { get; set; } = new Dictionary<string, object>();
	}
}
