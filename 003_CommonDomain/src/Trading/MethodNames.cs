/*
 * Compile-time string labels that name the screen, tool or gesture from which an action starts.
 * They suit the string method-name members used by trade commands and modify actions. Because
 * these are const, referencing assemblies embed the values at compile time, so changing a value
 * requires recompiling every consumer. Consumers see only the string values, never the field
 * names.
 */
namespace Common.Domain.Trading
{
    public static class MethodNames
    {
        public const string OrderWindow = "orderWindow";
        public const string AdvancedSymbolPanel = "ASP";
        public const string CBot = "cbot";
        public const string TestTools = "TestTools";
        public const string VwapDom = "domVWAP";
        public const string PriceDom = "domPrice";
        public const string ChartQuickTrading = "chartQT";
        public const string ChartContextMenu = "chartContextMenu";
        public const string ModifyPositionWindow = "modifyPositionWindow";
        /// <summary>
        /// Suffixes such as _Reverse, _Double and _Close tell apart different actions started from
        /// the same surface.
        /// </summary>
        public const string ModifyPositionWindowReverse = "modifyPositionWindow_Reverse";
        public const string ModifyPositionWindowDouble = "modifyPositionWindow_Double";
        public const string ModifyPositionWindowClose = "modifyPositionWindow_Close";
        public const string AdvancedTakeProfit = "advancedTakeProfit";
        public const string CloseAllPositionsTestToolCommand = "closeAllPositionsTestToolCommand";
        public const string TradeWatch = "tradeWatch";
        public const string TradeWatchClose = "tradeWatch_Close";
        public const string TradeWatchDouble = "tradeWatch_Double";
        public const string TradeWatchReverse = "tradeWatch_Reverse";
        public const string ModifyPositionOnChartClose = "modifyPositionOnChart_Close";
        public const string ModifyPositionOnChartDouble = "modifyPositionOnChart_Double";
        public const string ModifyPositionOnChartReverse = "modifyPositionOnChart_Reverse";
        /// <summary>
        /// The _Chart_ infix marks the modify-position window variants opened from a chart, as
        /// distinct from the modifyPositionOnChart values.
        /// </summary>
        public const string ModifyPositionWindowChartReverse = "modifyPositionWindow_Chart_Reverse";
        public const string ModifyPositionWindowChartDouble = "modifyPositionWindow_Chart_Double";
        public const string ModifyPositionWindowChartClose = "modifyPositionWindow_Chart_Close";
        public const string MarketWatch = "marketWatch";
        public const string SymbolWindow = "symbolWindow";
        public const string AutochartistWindow = "autochartistWindow";
        public const string Target = "target";
        public const string TargetDetails = "targetDetails";
        /// <summary>
        /// Despite their names, these Prefix values carry no trailing separator. Any text appended
        /// to them must supply its own delimiter.
        /// </summary>
        public const string BlotterTargetPrefix = "blotter_Target";
        public const string BlotterAutochartistPrefix = "blotter_Autochartist";
        public const string WatchlistsDropdown = "watchlistsDropdown";
        public const string FindSymbolScreen = "findSymbolScreen";
        public const string SymbolOverview = "symbolOverview";
        public const string MainMenu = "mainMenu";
        public const string PriceAlerts = "priceAlerts";
        public const string SymbolPriceAlerts = "symbolPriceAlerts";
        public const string CloseAll = "closeAll";
        public const string Single = "single";
        public const string ModifyPosition = "modifyPosition";
        public const string Chart = "chart";

        /// <summary>
        /// A separate group that records how a tutorial was shown, not where a trade started. Note
        /// that "menu" is distinct from MainMenu's "mainMenu".
        /// </summary>
        public const string TutorialShownFromMenu = "menu";
        public const string TutorialShownAutomatically = "automatically";
        public const string TutorialShownFromDeeplink = "deeplink";
    }
}
