using Mobile.ViewModels.Navigation.Registry;
using Mobile.ViewModels.Tabs;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Extensions
{
    public static class LazyExtensions
    {
        /// <summary>
        /// Disposes the value only if it was created, so an unused lazy value is never built just
        /// to be disposed.
        /// </summary>
        public static void DisposeIfCreated<T>(this System.Lazy<T> lazy)
        {
            if (!lazy.IsValueCreated)
            {
                return;
            }

            lazy.Value.DisposeIfDisposable();
        }

        public static void UnregisterAndDisposeIfCreated<T>(
            this System.Lazy<T> lazy,
            IActiveTabViewModelRegistry activeTabViewModelRegistry)
            where T : ITabViewModel
        {
            // Returns early when the value was never created, so reading Value cannot construct a
            // view model only to dispose it.
            if (!lazy.IsValueCreated)
            {
                return;
            }

            var viewModel = lazy.Value;

            // Unregistered before disposal, in the same order as UnregisterAndDisposeAll.
            activeTabViewModelRegistry.Unregister(viewModel);

            viewModel.DisposeIfDisposable();
        }
    }
}
