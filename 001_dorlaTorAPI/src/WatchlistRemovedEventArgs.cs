using dorlaTor.API.Internals;

namespace dorlaTor.API
{

    /// <summary> Represents the event arguments when a watchlist is removed </summary>
    public class WatchlistRemovedEventArgs
    {
        /// <summary>
        /// Internal; the watchlist is stored as given, with no null check.
        /// </summary>
        internal WatchlistRemovedEventArgs(Watchlist watchlist)
        {
            Watchlist = watchlist;
        }

        /// <summary> The removed watchlist </summary>
        public Watchlist Watchlist { get; }
    }
}
