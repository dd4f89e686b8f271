/*
 * Gives the watchlist tab a distinct toolbar items provider type with no members.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    public interface IWatchlistTabViewModelToolbarItemsProvider : ITabViewModelToolbarItemsProvider
    {
    }
}
