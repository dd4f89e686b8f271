/*
 * An API watchlist with a string key, which can be renamed and have symbol names added or removed.
 */
using dorlaTor.API;

namespace Mobile.CrossDomain.WatchlistsApi
{
    public interface ISmallWatchlist : Watchlist
    {
        string Key { get; }

        void Rename(string newName);
        
        void AddSymbolName(string symbolName);
        
        void RemoveSymbolName(string symbolName);
    }
}
