/*
 * Full-screen settings view model that binds a settable flag for displaying all support and
 * resistance levels.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Targets.Settings
{
	public interface ITargetSettingsViewModel : IFullScreenViewModel, INotifyPropertyChanged
	{
		bool DisplayAllSupportResistances { get; set; }
	}
}
