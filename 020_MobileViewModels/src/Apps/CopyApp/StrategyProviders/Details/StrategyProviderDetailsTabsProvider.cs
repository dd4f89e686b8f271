/*
 * Builds the tab view models for one strategy provider context during construction. The Overview
 * tab is always created. The Description tab is created only when the provider's details carry a
 * description with characters. The tabs are registered with the active tab registry as soon as
 * they exist and are unregistered and disposed together in Dispose, so this object owns their
 * lifetime.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Context;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Navigation.Registry;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(IStrategyProviderDetailsTabsProvider))]
    public class StrategyProviderDetailsTabsProvider : IStrategyProviderDetailsTabsProvider
    {
        private readonly IActiveTabViewModelRegistry _activeTabViewModelRegistry;
        private readonly IStrategyProviderContext _strategyProviderContext;
        private readonly IFactory<IStrategyProviderContext, IStrategyProviderDescriptionTabViewModel>
            _strategyProviderDescriptionTabViewModelFactory;

        private readonly IFactory<IStrategyProviderContext, IStrategyProviderOverviewTabViewModel>
            _strategyProviderOverviewTabViewModelFactory;

        public StrategyProviderDetailsTabsProvider(
            IStrategyProviderContext strategyProviderContext,
            IActiveTabViewModelRegistry activeTabViewModelRegistry,
            IFactory<IStrategyProviderContext, IStrategyProviderOverviewTabViewModel> strategyProviderOverviewTabViewModelFactory,
            IFactory<IStrategyProviderContext, IStrategyProviderDescriptionTabViewModel> strategyProviderDescriptionTabViewModelFactory)
        {
            _strategyProviderContext = strategyProviderContext;
            _activeTabViewModelRegistry = activeTabViewModelRegistry;
            _strategyProviderOverviewTabViewModelFactory = strategyProviderOverviewTabViewModelFactory;
            _strategyProviderDescriptionTabViewModelFactory = strategyProviderDescriptionTabViewModelFactory;

            // ToArray runs the lazy iterator once, so the same instances are exposed, registered
            // and later disposed; enumerating CreateTabs again would create new view models.
            Tabs = CreateTabs().ToArray();
            _activeTabViewModelRegistry.RegisterAll(Tabs);
        }

        public ITabViewModel[] Tabs { get; }

        private IEnumerable<ITabViewModel> CreateTabs()
        {
            yield return _strategyProviderOverviewTabViewModelFactory.Create(_strategyProviderContext);

            var strategyProviderDetails = _strategyProviderContext.StrategyProvider.Details;
            // Null details or a null description make the comparison false, so that provider gets
            // only the Overview tab.
            if (strategyProviderDetails?.Description?.HasChars() == true)
            {
                yield return _strategyProviderDescriptionTabViewModelFactory.Create(_strategyProviderContext);
            }
        }

        public void Dispose()
        {
            _activeTabViewModelRegistry.UnregisterAndDisposeAll(Tabs);
        }
    }
}
