/*
 * Initialization parameters for the trade app. They default the desired tab to the watchlist and
 * can request the add-symbols command, which runs once initialization has added the full tabs.
 */
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs
{
    public class TradeAppViewModelParameters : TabbedViewModelInitParameters<TradeTabs>
    {
        public TradeAppViewModelParameters()
        {
            DesiredTabKind = TradeTabs.Watchlists;
        }

        /// <summary>
        ///     Перед навигацией, выполнить AddSymbolToWatchlist
        /// </summary>
        public bool ExecuteAddSymbolToWatchlistCommand { get; set; }
    }
}
