/*
 * Carries the complete set of the user's watchlists as one array, stored by reference as given.
 * Like the other data messages, it is built as ProcessableInDataMode.
 */
using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.WatchlistApi
{
    /// <summary>
    /// The user's watchlists.
    /// </summary>
    [Serializable]
    public class InitializedWatchlistsDataMessage : Message
    {
        public InitializedWatchlistsDataMessage(WatchlistData[] watchlistDatas)
            : base(MessageStrategyKind.ProcessableInDataMode)
        {
            WatchlistDatas = watchlistDatas;
        }

        public WatchlistData[] WatchlistDatas { get; }
    }
}
