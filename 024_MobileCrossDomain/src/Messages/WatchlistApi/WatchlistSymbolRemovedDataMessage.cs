/*
 * Reports one symbol, by name, removed from the watchlist identified by Key; the message holds
 * only that pair, so the receiver updates its own copy of the list.
 */
using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.WatchlistApi
{
    /// <summary>
    /// A symbol was removed from a watchlist.
    /// </summary>
    [Serializable]
    public class WatchlistSymbolRemovedDataMessage : Message
    {
        public WatchlistSymbolRemovedDataMessage(string key, string symbolName)
            : base(MessageStrategyKind.ProcessableInDataMode)
        {
            Key = key;
            SymbolName = symbolName;
        }

        public string Key { get; }

        public string SymbolName { get; }
    }
}
