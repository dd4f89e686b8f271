/*
 * Stored form of one indicator instance: its parameters, its line styles, and its instance and
 * type ids.
 */
using System.Collections.Generic;

namespace Mobile.ViewModels.Chart.Settings
{
	public class IndicatorSettingsMemento
	{
		public IndicatorSettingsMemento()
		{
			// Starts with an empty list; Parameters stays null until it is set.
			LineStyles = new List<LineStyleMemento>();
		}

		public ParameterValuesMemento Parameters { get; set; }

		public List<LineStyleMemento> LineStyles { get; set; }

		public string InstanceId { get; set; }

		public string TypeId { get; set; }
	}
}
