/*
 * Pairs a settings tab kind with the tab view model shown for it.
 */
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Settings.Tabs
{
	public class SettingTab
	{
		public SettingTab(SettingTabKind tabKind, ITabViewModel viewModel)
		{
			TabKind = tabKind;
			ViewModel = viewModel;
		}

		public SettingTabKind TabKind { get; }
		public ITabViewModel ViewModel { get; }
	}
}
