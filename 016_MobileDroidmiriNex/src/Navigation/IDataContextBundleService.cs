/*
 * Builds an Android Bundle for navigation from either a tab view model or a back stack item.
 */
using Android.OS;

using Mobile.ViewModels.Tabs;
using Mobile.Droid.ViewModels.Navigation;

namespace Mobile.Droid.miriNex.Navigation
{
	public interface IDataContextBundleService
	{
		Bundle PrepareBundle(ITabViewModel viewModel);

		Bundle PrepareBundle(IBackStackItem backStackItem);
	}
}
