/*
 * Creates the five tab view models of one symbol overview page and registers them with the
 * active-tab registry. The main tab is either the quick-trade or the regular-trade variant,
 * depending on the quick-trade flag when the provider is constructed. Its lifetime is one per
 * lifetime scope, so each page scope gets its own tab set. Dispose unregisters the same tabs and
 * disposes them through the registry.
 */
using Common.Domain.Symbols;
using Common.ViewModels.Symbols;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Navigation.Registry;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.SymbolSelector;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    [Export(InstanceKind.PerLifetimeScope, typeof(ISymbolOverviewTabsProvider))]
    public class SymbolOverviewTabsProvider : ISymbolOverviewTabsProvider
    {
        private readonly IActiveTabViewModelRegistry _activeTabViewModelRegistry;

        public SymbolOverviewTabsProvider(
            IActiveTabViewModelRegistry activeTabViewModelRegistry,
            IFactory<ISymbolOverviewQuickTradeMainTabViewModel> symbolOverviewQuickTradeMainTabViewModelFactory,
            IFactory<ISymbolOverviewRegularTradeMainTabViewModel> symbolOverviewRegularTradeMainTabViewModelFactory,
            IFactory<ISymbolPositionsTabViewModel> symbolPositionsTabViewModelFactory,
            IFactory<ISymbolOrdersTabViewModel> symbolOrdersTabViewModelFactory,
            IFactory<ISymbolPriceAlertsTabViewModel> symbolPriceAlertsTabViewModelFactory,
            IFactory<ISymbolHistoryTabViewModel> symbolHistoryTabViewModelFactory,
            IQuickTradeService quickTradeService)
        {
            _activeTabViewModelRegistry = activeTabViewModelRegistry;

            // Fixed order: main tab, positions, orders, price alerts, history. Only the factory of
            // the chosen main-tab variant is called, so the other variant is never created.
            Tabs = new ITabViewModel[]
            {
                quickTradeService.IsQuickTradeEnabled ?  symbolOverviewQuickTradeMainTabViewModelFactory.Create() : symbolOverviewRegularTradeMainTabViewModelFactory.Create(),
                symbolPositionsTabViewModelFactory.Create(),
                symbolOrdersTabViewModelFactory.Create(),
                symbolPriceAlertsTabViewModelFactory.Create(),
                symbolHistoryTabViewModelFactory.Create()
            };

            // The whole array is registered at once; Dispose releases the same array.
            _activeTabViewModelRegistry.RegisterAll(Tabs);
        }

        /// <summary>
        /// The same array instance for the provider's lifetime, so registration and unregistration
        /// cover identical tab objects.
        /// </summary>
        public ITabViewModel[] Tabs { get; }

        public void Dispose()
        {
            _activeTabViewModelRegistry.UnregisterAndDisposeAll(Tabs);
        }
    }
}
