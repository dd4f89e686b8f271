using System.Linq;
using Mobile.CrossDomain.Messages.WatchlistApi;

namespace Mobile.CrossDomain.WatchlistsApi
{
    public class SmallWatchlistTranslator : ISmallWatchlistTranslator
    {
        /// <summary>
        /// Copies the symbol names, so later changes to the watchlist leave the message alone.
        /// </summary>
        public ISmallWatchlist Translate(WatchlistData watchlistData)
        {
            var symbolNames = (watchlistData.SymbolNames ?? new string[0]).ToList();
            return new SmallWatchlist(watchlistData.Key, watchlistData.Name, symbolNames);
        }
    }
}
