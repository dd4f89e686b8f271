/*
 * Maps each symbol-overview tab kind to the view-model interface that serves it. The Overview
 * entry depends on the quick-trade flag: it maps to the quick-trade main tab when quick trade is
 * enabled and to the regular-trade main tab otherwise. SymbolOverviewTabsProvider uses the same
 * flag to pick which main tab it creates.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab;
using Mobile.ViewModels.Services.QuickTrade;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    [Export(InstanceKind.Single, typeof(ISymbolOverviewTabKindToViewModelTypeDictionary))]
    public sealed class SymbolOverviewTabKindToViewModelTypeDictionary : ISymbolOverviewTabKindToViewModelTypeDictionary
    {
        private readonly IQuickTradeService _quickTradeService;

        public SymbolOverviewTabKindToViewModelTypeDictionary(IQuickTradeService quickTradeService)
        {
            _quickTradeService = quickTradeService;
        }

        /// <summary>
        /// Returns a new dictionary with five entries on each call. The quick-trade flag is read at
        /// call time, so a caller gets the value current when it calls Create.
        /// </summary>
        public Dictionary<SymbolOverviewTabs, Type> Create()
        {
            return new Dictionary<SymbolOverviewTabs, Type>
            {
                { SymbolOverviewTabs.Overview, _quickTradeService.IsQuickTradeEnabled ? typeof(ISymbolOverviewQuickTradeMainTabViewModel) : typeof(ISymbolOverviewRegularTradeMainTabViewModel) },
                { SymbolOverviewTabs.Positions, typeof(ISymbolPositionsTabViewModel) },
                { SymbolOverviewTabs.Orders, typeof(ISymbolOrdersTabViewModel) },
                { SymbolOverviewTabs.PriceAlerts, typeof(ISymbolPriceAlertsTabViewModel) },
                { SymbolOverviewTabs.History, typeof(ISymbolHistoryTabViewModel) }
            };
        }
    }
}
