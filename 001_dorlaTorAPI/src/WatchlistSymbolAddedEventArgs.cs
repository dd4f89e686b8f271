using dorlaTor.API.Internals;

namespace dorlaTor.API
{

    /// <summary> Represents the event arguments when a symbol is added to a watchlist </summary>
    public class WatchlistSymbolAddedEventArgs
    {
        /// <summary>
        /// Only the symbol's name is passed, not a Symbol object; both values are stored unchanged.
        /// </summary>
        internal WatchlistSymbolAddedEventArgs(Watchlist watchlist, string symbolName)
        {
            SymbolName = symbolName;
            Watchlist = watchlist;
        }

        /// <summary> The watchlist the symbol was added </summary>
        public Watchlist Watchlist { get; }

        /// <summary> The added symbol </summary>
        public string SymbolName { get; }
    }
}
