/*
 * Identifies the removed watchlist only by its Key, so the receiver has to match it against the
 * watchlists it already holds.
 */
using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.WatchlistApi
{
    /// <summary>
    /// A watchlist was removed.
    /// </summary>
    [Serializable]
    public class WatchlistRemovedDataMessage : Message
    {
        public WatchlistRemovedDataMessage(string key)
            : base(MessageStrategyKind.ProcessableInDataMode)
        {
            Key = key;
        }

        public string Key { get; }
    }
}
