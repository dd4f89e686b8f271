/*
 * Main orders tab toolbar. It adds nothing to MainTabViewModelToolbarItemsProviderBase, so its
 * only item is the find-and-add-symbols item, which is released when the provider is disposed.
 */
using Core.Container;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems;
namespace Mobile.Droid.ViewModels.Apps.TradeApp.Orders {
    public sealed class MainOrdersTabViewModelToolbarItemsProvider : MainTabViewModelToolbarItemsProviderBase, IMainOrdersTabViewModelToolbarItemsProvider {
        public MainOrdersTabViewModelToolbarItemsProvider(IFactory<IFindAndAddSymbolsToolbarItemViewModel> findAndAddSymbolsToolbarItemViewModelFactory) 
            : base(findAndAddSymbolsToolbarItemViewModelFactory) 
        {
        }
    }
}
