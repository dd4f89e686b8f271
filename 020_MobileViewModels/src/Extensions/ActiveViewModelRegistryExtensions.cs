/*
 * Bulk helpers for the active tab view model registry that register each view model from a
 * sequence or an argument list, or unregister and then dispose each one.
 */
using System.Collections.Generic;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Navigation.Registry;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Extensions
{
    public static class ActiveViewModelRegistryExtensions
    {
        public static void RegisterAll<T>(this IActiveTabViewModelRegistry registry, IEnumerable<T> viewModels)
            where T : ITabViewModel
        {
            foreach (var viewModel in viewModels)
            {
                registry.Register(viewModel);
            }
        }

        /// <summary>
        /// The params array lets callers list view models directly; passing none registers nothing.
        /// </summary>
        public static void RegisterAll(this IActiveTabViewModelRegistry registry, params ITabViewModel[] viewModels)
        {
            foreach (var viewModel in viewModels)
            {
                registry.Register(viewModel);
            }
        }

        public static void UnregisterAndDisposeAll<T>(this IActiveTabViewModelRegistry registry, IEnumerable<T> viewModels)
            where T: ITabViewModel
        {
            foreach (var viewModel in viewModels)
            {
                // Unregistering comes before disposing, so the registry never still holds a view
                // model that has already been disposed.
                registry.Unregister(viewModel);
                viewModel.DisposeIfDisposable();
            }
        }
    }
}
