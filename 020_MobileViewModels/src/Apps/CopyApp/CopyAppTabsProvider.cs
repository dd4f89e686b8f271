/*
 * Builds the copy app's three tab view models and registers them in the active-tab registry as
 * soon as it is constructed. The tabs are, in order, filtered strategy providers, followers and
 * favorite strategy providers. The same array is exposed as Tabs and later handed back to the
 * registry on Dispose, which unregisters and disposes them. A consumer only has to create the
 * provider and read Tabs; registration and teardown stay paired inside this class.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.CopyApp.Followers;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Navigation.Registry;
using Mobile.ViewModels.Tabs;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.ViewModels.Apps.CopyApp
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(ICopyAppTabsProvider))]
    public class CopyAppTabsProvider : ICopyAppTabsProvider
    {
        private readonly IActiveTabViewModelRegistry _activeTabViewModelRegistry;
        private readonly IFactory<IFavoriteStrategyProvidersTabViewModel> _favoriteStrategyProvidersTabViewModelFactory;
        private readonly IFactory<IFilteredStrategyProvidersTabViewModel> _filteredStrategyProvidersTabViewModelFactory;
        private readonly IFactory<IFollowersTabViewModel> _followersTabViewModelFactory;

        public CopyAppTabsProvider(IActiveTabViewModelRegistry activeTabViewModelRegistry,
                                   IFactory<IFilteredStrategyProvidersTabViewModel> filteredStrategyProvidersTabViewModelFactory,
                                   IFactory<IFollowersTabViewModel> followersTabViewModelFactory,
                                   IFactory<IFavoriteStrategyProvidersTabViewModel> favoriteStrategyProvidersTabViewModelFactory)
        {
            _activeTabViewModelRegistry = activeTabViewModelRegistry;
            _filteredStrategyProvidersTabViewModelFactory = filteredStrategyProvidersTabViewModelFactory;
            _followersTabViewModelFactory = followersTabViewModelFactory;
            _favoriteStrategyProvidersTabViewModelFactory = favoriteStrategyProvidersTabViewModelFactory;
            // The fields must be assigned before this line because CreateTabs reads them. ToArray
            // runs the iterator once, so each factory is called exactly once. The same instances
            // are then registered, exposed and disposed.
            Tabs = CreateTabs().ToArray();

            _activeTabViewModelRegistry.RegisterAll(Tabs);
        }

        public ITabViewModel[] Tabs { get; }

        /// <summary>
        /// The order of the yields sets the order of the tabs in Tabs.
        /// </summary>
        private IEnumerable<ITabViewModel> CreateTabs()
        {
            yield return _filteredStrategyProvidersTabViewModelFactory.Create();
            yield return _followersTabViewModelFactory.Create();
            yield return _favoriteStrategyProvidersTabViewModelFactory.Create();
        }

        public void Dispose()
        {
            // Disposal of the tab view models is delegated to the registry, using the same array
            // that was registered.
            _activeTabViewModelRegistry.UnregisterAndDisposeAll(Tabs);
        }
    }
}
