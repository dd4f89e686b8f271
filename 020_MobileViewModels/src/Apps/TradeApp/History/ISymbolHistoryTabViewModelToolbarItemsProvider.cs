/*
 * Toolbar provider for the symbol history tab, built on the history provider type.
 */
namespace Mobile.ViewModels.Apps.TradeApp.History
{
    public interface ISymbolHistoryTabViewModelToolbarItemsProvider : IHistoryTabViewModelToolbarItemsProvider
    {
    }
}
