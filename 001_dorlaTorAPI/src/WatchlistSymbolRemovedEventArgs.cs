using dorlaTor.API.Internals;

namespace dorlaTor.API
{

    /// <summary> Represents the event arguments when a symbol is removed from a watchlist </summary>
    public class WatchlistSymbolRemovedEventArgs
    {
        /// <summary>
        /// Only the symbol's name is passed, not a Symbol object; both values are stored unchanged.
        /// </summary>
        internal WatchlistSymbolRemovedEventArgs(Watchlist watchlist, string symbolName)
        {
            SymbolName = symbolName;
            Watchlist = watchlist;
        }

        /// <summary> The watchlist the symbol has been removed </summary>
        public Watchlist Watchlist { get; }

        /// <summary> The removed symbol </summary>
        public string SymbolName { get; }
    }
}
