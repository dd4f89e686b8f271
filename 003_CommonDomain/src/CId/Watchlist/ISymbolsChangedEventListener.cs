/*
 * Listener for IWatchlistModel.SymbolsChangedEvent; OnSymbolsChanged receives a string key.
 */
namespace Common.Domain.CId.Watchlist
{
    public interface ISymbolsChangedEventListener
    {
        void OnSymbolsChanged(string key);
    }
}
