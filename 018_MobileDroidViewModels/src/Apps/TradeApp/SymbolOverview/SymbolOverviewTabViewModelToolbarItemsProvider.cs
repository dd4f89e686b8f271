/*
 * Symbol overview tab toolbar. The base gives it an empty item list, and it adds nothing, so it
 * has no toolbar items.
 */
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
namespace Mobile.Droid.ViewModels.Apps.TradeApp.SymbolOverview {
    public sealed class SymbolOverviewTabViewModelToolbarItemsProvider : SymbolTabViewModelToolbarItemsProviderBase, ISymbolOverviewTabViewModelToolbarItemsProvider {
        public SymbolOverviewTabViewModelToolbarItemsProvider()
            : base() {
        }
    }
}
