/*
 * Symbol history tab toolbar. The base gives it an empty item list, and it adds nothing, so it has
 * no toolbar items.
 */
using Mobile.ViewModels.Apps.TradeApp.History;
namespace Mobile.Droid.ViewModels.Apps.TradeApp.History {
    public sealed class SymbolHistoryTabViewModelToolbarItemsProvider : SymbolTabViewModelToolbarItemsProviderBase, ISymbolHistoryTabViewModelToolbarItemsProvider {
        public SymbolHistoryTabViewModelToolbarItemsProvider() 
            : base() 
        {
        }
    }
}
