/*
 * Symbol orders tab toolbar. The base gives it an empty item list, and it adds nothing, so it has
 * no toolbar items.
 */
using Mobile.ViewModels.Apps.TradeApp.Orders;
namespace Mobile.Droid.ViewModels.Apps.TradeApp.Orders {
    public sealed class SymbolOrdersTabViewModelToolbarItemsProvider : SymbolTabViewModelToolbarItemsProviderBase, ISymbolOrdersTabViewModelToolbarItemsProvider {
        public SymbolOrdersTabViewModelToolbarItemsProvider() 
            : base() 
        {
        }
    }
}
