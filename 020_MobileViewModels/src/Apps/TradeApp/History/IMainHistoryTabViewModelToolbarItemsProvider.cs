/*
 * Toolbar provider for the main history tab, built on the history provider type.
 */
namespace Mobile.ViewModels.Apps.TradeApp.History
{
    public interface IMainHistoryTabViewModelToolbarItemsProvider : IHistoryTabViewModelToolbarItemsProvider
    {
    }
}
