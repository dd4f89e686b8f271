using dorlaTor.API.Internals;

namespace dorlaTor.API
{

    /// <summary> Represents the event arguments when a watchlist is renamed </summary>
    public class WatchlistRenamedEventArgs
    {
        /// <summary>
        /// Internal; carries the watchlist itself, not the old name.
        /// </summary>
        internal WatchlistRenamedEventArgs(Watchlist watchlist)
        {
            Watchlist = watchlist;
        }

        /// <summary> The renamed watchlist </summary>
        public Watchlist Watchlist { get; }
    }
}
