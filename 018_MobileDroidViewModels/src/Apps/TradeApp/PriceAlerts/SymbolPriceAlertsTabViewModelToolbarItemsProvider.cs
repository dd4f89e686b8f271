/*
 * Symbol price alerts tab toolbar. The base gives it an empty item list, and it adds nothing, so
 * it has no toolbar items.
 */
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
namespace Mobile.Droid.ViewModels.Apps.TradeApp.PriceAlerts {
    public sealed class SymbolPriceAlertsTabViewModelToolbarItemsProvider : SymbolTabViewModelToolbarItemsProviderBase, ISymbolPriceAlertsTabViewModelToolbarItemsProvider {
        public SymbolPriceAlertsTabViewModelToolbarItemsProvider() 
            : base() 
        {
        }
    }
}
