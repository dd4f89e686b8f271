/*
 * Main history tab toolbar. It adds nothing to MainTabViewModelToolbarItemsProviderBase, so its
 * only item is the find-and-add-symbols item, which is released when the provider is disposed.
 */
using Core.Container;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems;
namespace Mobile.Droid.ViewModels.Apps.TradeApp.History {
    public sealed class MainHistoryTabViewModelToolbarItemsProvider : MainTabViewModelToolbarItemsProviderBase, IMainHistoryTabViewModelToolbarItemsProvider {
        public MainHistoryTabViewModelToolbarItemsProvider(IFactory<IFindAndAddSymbolsToolbarItemViewModel> findAndAddSymbolsToolbarItemViewModelFactory) 
            : base(findAndAddSymbolsToolbarItemViewModelFactory) 
        {
        }
    }
}
