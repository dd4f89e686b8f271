/*
 * Declares a single boolean property that callers can both read and set.
 */
namespace Common.Infrastructure.Server.Connection.CId.Watchlist
{
    public interface IWatchlistCollectionStateProvider
    {
        bool HasPopularMarketWatchlistBeenRemoved { get; set; }
    }
}
