/*
 * Maps active tab view models to string keys, with register and unregister operations and
 * try-lookups in both directions.
 */
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Navigation.Registry
{
    public interface IActiveTabViewModelRegistry
    {
        void Register(ITabViewModel viewModel);

        bool TryGetKey(ITabViewModel viewModel, out string key);

        bool TryGetViewModel(string key, out ITabViewModel viewModel);

        void Unregister(ITabViewModel viewModel);
    }
}
