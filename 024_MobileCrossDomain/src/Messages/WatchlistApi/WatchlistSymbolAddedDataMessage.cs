/*
 * Reports one symbol, by name, added to the watchlist identified by Key; the message carries that
 * single symbol and nothing about the rest of the list.
 */
using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.WatchlistApi
{
    /// <summary>
    /// A symbol was added to a watchlist.
    /// </summary>
    [Serializable]
    public class WatchlistSymbolAddedDataMessage : Message
    {
        public WatchlistSymbolAddedDataMessage(string key, string symbolName)
            : base(MessageStrategyKind.ProcessableInDataMode)
        {
            Key = key;
            SymbolName = symbolName;
        }

        public string Key { get; }

        public string SymbolName { get; }
    }
}
