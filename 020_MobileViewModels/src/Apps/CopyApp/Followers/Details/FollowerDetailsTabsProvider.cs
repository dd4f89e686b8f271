/*
 * Builds the tab view models for a follower's detail screen once, in the constructor, and
 * registers them with the active-tab registry. The Dispose method unregisters and disposes that
 * same array. CreateTabs yields a single performance tab, created by the factory from the follower
 * and strategy provider contexts that were injected. Tabs must be assigned before RegisterAll
 * runs, so the order of steps in the constructor matters.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Context;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Context;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Navigation.Registry;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Details
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(IFollowerDetailsTabsProvider))]
    public class FollowerDetailsTabsProvider : IFollowerDetailsTabsProvider
    {
        private readonly IActiveTabViewModelRegistry _activeTabViewModelRegistry;
        private readonly IFollowerContext _followerContext;
        private readonly IFactory<IFollowerContext, IStrategyProviderContext, IFollowerPerformanceTabViewModel> _followerPerformanceTabViewModelFactory;
        private readonly IStrategyProviderContext _strategyProviderContext;

        public FollowerDetailsTabsProvider(IFollowerContext followerContext,
            IStrategyProviderContext strategyProviderContext,
            IActiveTabViewModelRegistry activeTabViewModelRegistry,
            IFactory<IFollowerContext, IStrategyProviderContext, IFollowerPerformanceTabViewModel> followerPerformanceTabViewModelFactory)
        {
            _followerContext = followerContext;
            _strategyProviderContext = strategyProviderContext;
            _activeTabViewModelRegistry = activeTabViewModelRegistry;
            _followerPerformanceTabViewModelFactory = followerPerformanceTabViewModelFactory;

            // ToArray runs the lazy iterator once, so the factory is called once and the same
            // instances are both registered and later disposed. Enumerating CreateTabs a second
            // time would create new, unregistered tabs.
            Tabs = CreateTabs().ToArray();

            _activeTabViewModelRegistry.RegisterAll(Tabs);
        }

        public ITabViewModel[] Tabs { get; }

        /// <summary>
        /// The iterator is lazy, so the context fields must be set before it is enumerated; the
        /// constructor assigns them first.
        /// </summary>
        private IEnumerable<ITabViewModel> CreateTabs()
        {
            yield return _followerPerformanceTabViewModelFactory.Create(_followerContext, _strategyProviderContext);
        }

        public void Dispose()
        {
            // Releases exactly the instances that were registered in the constructor, because Tabs
            // is read-only and never rebuilt.
            _activeTabViewModelRegistry.UnregisterAndDisposeAll(Tabs);
        }
    }
}
