/*
 * Holds the display-all-support-resistances setting, with an Updated event for anyone listening to
 * it.
 */
using System;

namespace Mobile.ViewModels.Chart.Targets.Settings
{
	public interface ITargetSettingsService
	{
		bool DisplayAllSupportResistances { get; set; }
		event Action Updated;
	}
}
