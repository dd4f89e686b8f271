/*
 * Main price alerts tab toolbar. It adds nothing to MainTabViewModelToolbarItemsProviderBase, so
 * its only item is the find-and-add-symbols item, which is released when the provider is disposed.
 */
using Core.Container;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems;
namespace Mobile.Droid.ViewModels.Apps.TradeApp.PriceAlerts {
    public sealed class MainPriceAlertsTabViewModelToolbarItemsProvider : MainTabViewModelToolbarItemsProviderBase, IMainPriceAlertsTabViewModelToolbarItemsProvider {
        public MainPriceAlertsTabViewModelToolbarItemsProvider(IFactory<IFindAndAddSymbolsToolbarItemViewModel> findAndAddSymbolsToolbarItemViewModelFactory) 
            : base(findAndAddSymbolsToolbarItemViewModelFactory) 
        {
        }
    }
}
