/*
 * Intermediate toolbar provider type that the main and symbol history providers extend.
 */
namespace Mobile.ViewModels.Apps.TradeApp.History
{
    public interface IHistoryTabViewModelToolbarItemsProvider : ITabViewModelToolbarItemsProvider
    {
    }
}
