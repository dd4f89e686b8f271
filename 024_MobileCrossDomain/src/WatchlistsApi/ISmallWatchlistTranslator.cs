/*
 * Turns watchlist data from the messages namespace into a small watchlist.
 */
using Mobile.CrossDomain.Messages.WatchlistApi;

namespace Mobile.CrossDomain.WatchlistsApi
{
    public interface ISmallWatchlistTranslator
    {
        ISmallWatchlist Translate (WatchlistData watchlistData);
    }
}
