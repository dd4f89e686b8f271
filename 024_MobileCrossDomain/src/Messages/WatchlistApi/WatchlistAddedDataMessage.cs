/*
 * Carries the data of one newly added watchlist; as with every data message here, the base Message
 * is built with MessageStrategyKind.ProcessableInDataMode.
 */
using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.WatchlistApi
{
    /// <summary>
    /// A watchlist was added.
    /// </summary>
    [Serializable]
    public class WatchlistAddedDataMessage : Message
    {
        public WatchlistAddedDataMessage(WatchlistData watchlistData)
            : base(MessageStrategyKind.ProcessableInDataMode)
        {
            WatchlistData = watchlistData;
        }

        public WatchlistData WatchlistData { get; }
    }
}
