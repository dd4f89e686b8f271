using Common.Domain.Connection;
using Common.Domain.Connection.Promises;

namespace Common.Domain.CId.Watchlist
{
    /// <summary>The result to receive the watchlist order</summary>
    public class HubCloudWatchlistOrderResult : ServerResult
    {
        /// <summary>The watchlist order</summary>
        public HubCloudWatchlistOrder WatchlistOrder { get; }

        /// <summary>Create a HubCloudWatchlistOrderResult with an error</summary>
        public HubCloudWatchlistOrderResult(Error error) : base(error)
        {
        }

        /// <summary>Create a HubCloudWatchlistOrderResult</summary>
        public HubCloudWatchlistOrderResult(HubCloudWatchlistOrder watchlistOrder)
        {
            // This constructor uses the base default, and WatchlistOrder stays null when the error
            // constructor is used.
            WatchlistOrder = watchlistOrder;
        }
    }
}
