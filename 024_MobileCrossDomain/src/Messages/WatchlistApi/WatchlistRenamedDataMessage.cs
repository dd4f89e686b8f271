/*
 * Gives the Key of an existing watchlist and its NewName. Matching has to use Key, because the
 * message does not carry the old name.
 */
using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.WatchlistApi
{
    /// <summary>
    /// A watchlist was renamed.
    /// </summary>
    [Serializable]
    public class WatchlistRenamedDataMessage : Message
    {
        public WatchlistRenamedDataMessage(string key, string newName)
            : base(MessageStrategyKind.ProcessableInDataMode)
        {
            Key = key;
            NewName = newName;
        }

        public string Key { get; }

        public string NewName { get; }
    }
}
