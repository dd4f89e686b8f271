using Core.Container;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
namespace Mobile.Droid.ViewModels.Apps.TradeApp.Watchlist {
    /// <summary>
    /// The watchlist tab toolbar holds only the find-and-add-symbols item supplied by the base.
    /// </summary>
    public sealed class WatchlistTabViewModelToolbarItemsProvider : MainTabViewModelToolbarItemsProviderBase, IWatchlistTabViewModelToolbarItemsProvider {
        public WatchlistTabViewModelToolbarItemsProvider(IFactory<IFindAndAddSymbolsToolbarItemViewModel> findAndAddSymbolsToolbarItemViewModelFactory) 
            : base(findAndAddSymbolsToolbarItemViewModelFactory) 
        {
        }
    }
}
