/*
 * Builds Android argument bundles for fragments. A tab view model becomes the key it is registered
 * under in the active tab registry, and a back-stack item becomes its id, each stored under a
 * fixed string key.
 */
using Android.OS;
using Mobile.ViewModels.Navigation.Registry;
using Mobile.ViewModels.Tabs;
using Mobile.Droid.ViewModels.Navigation;

namespace Mobile.Droid.miriNex.Navigation
{
    public class DataContextBundleService : IDataContextBundleService
    {
        private readonly IActiveTabViewModelRegistry _activeTabViewModelRegistry;

        public DataContextBundleService(IActiveTabViewModelRegistry activeTabViewModelRegistry)
        {
            _activeTabViewModelRegistry = activeTabViewModelRegistry;
        }

        public Bundle PrepareBundle(ITabViewModel viewModel)
        {
            var bundle = new Bundle();
            // If the view model is not in the registry, an empty bundle with no data-context key
            // is returned.
            if (_activeTabViewModelRegistry.TryGetKey(viewModel, out string? dataContextKey))
            {
                bundle.PutString(TabFragmentBundle.DataContextKey, dataContextKey);
            }

            return bundle;
        }

        public Bundle PrepareBundle(IBackStackItem backStackItem)
        {
            var backStackFragmentArguments = new Bundle();
            backStackFragmentArguments.PutString(BackStackFragmentBundle.BackStackItemIdKey, backStackItem.Id);
            return backStackFragmentArguments;
        }
    }
}
