using dorlaTor.API.Internals;

namespace dorlaTor.API
{
    /// <summary> Represents the event arguments when a watchlist is added </summary>
    public class WatchlistAddedEventArgs
    {
        /// <summary>
        /// Internal; the watchlist is stored as given.
        /// </summary>
        internal WatchlistAddedEventArgs(Watchlist watchlist)
        {
            Watchlist = watchlist;
        }

        /// <summary> The added watchlist </summary>
        public Watchlist Watchlist { get; }
    }
}
