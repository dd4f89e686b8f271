using Mobile.CrossDomain.Messages;
using Mobile.CrossDomain.Messages.ToSmallDomain;
using System;

namespace Mobile.CrossDomain.Messages.SymbolsApi
{
    /// <summary>
    /// Raises the Tick event for a new quote. A tick still queued behind a newer one of the same symbol may be skipped.
    /// </summary>
    [Serializable]
    public class ChangedSymbolQuotesEventMessage : Message, ISkippableEvent
    {
        public ChangedSymbolQuotesEventMessage()
            : base(MessageStrategyKind.Default)
        {
        }

        public SymbolQuoteData SymbolQuote { get; set; }

        public bool IsTheSameEvent(ISkippableEvent message)
        {
            return message is ChangedSymbolQuotesEventMessage other && other.SymbolQuote?.SymbolName == SymbolQuote?.SymbolName;
        }
    }
}
