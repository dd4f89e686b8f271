/*
 * Transactions tab toolbar. It adds nothing to MainTabViewModelToolbarItemsProviderBase, so its
 * only item is the find-and-add-symbols item, which is released when the provider is disposed.
 */
using Core.Container;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems;
using Mobile.ViewModels.Apps.TradeApp.Transactions;
namespace Mobile.Droid.ViewModels.Apps.TradeApp.Transactions {
    public sealed class TransactionsTabViewModelToolbarItemsProvider : MainTabViewModelToolbarItemsProviderBase, ITransactionsTabViewModelToolbarItemsProvider {
        public TransactionsTabViewModelToolbarItemsProvider(IFactory<IFindAndAddSymbolsToolbarItemViewModel> findAndAddSymbolsToolbarItemViewModelFactory) 
            : base(findAndAddSymbolsToolbarItemViewModelFactory) {
        }
    }
}
