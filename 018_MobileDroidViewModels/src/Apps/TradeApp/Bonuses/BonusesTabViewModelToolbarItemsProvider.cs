/*
 * Bonuses tab toolbar. All its behavior comes from MainTabViewModelToolbarItemsProviderBase, so it
 * holds one find-and-add-symbols item, created from the injected factory and disposed with the
 * provider.
 */
using Core.Container;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems;
namespace Mobile.Droid.ViewModels.Apps.TradeApp.Bonuses {
    public sealed class BonusesTabViewModelToolbarItemsProvider : MainTabViewModelToolbarItemsProviderBase, IBonusesTabViewModelToolbarItemsProvider {
        public BonusesTabViewModelToolbarItemsProvider(IFactory<IFindAndAddSymbolsToolbarItemViewModel> findAndAddSymbolsToolbarItemViewModelFactory) 
            : base(findAndAddSymbolsToolbarItemViewModelFactory) {
        }
    }
}
