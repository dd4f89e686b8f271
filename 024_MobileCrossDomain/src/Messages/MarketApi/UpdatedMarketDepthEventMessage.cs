using Mobile.CrossDomain.Messages;
using Mobile.CrossDomain.Messages.ToSmallDomain;
using System;

namespace Mobile.CrossDomain.Messages.MarketApi
{
    /// <summary>
    /// Raises Updated for an order book. One still queued behind a newer one of the same symbol may be skipped.
    /// </summary>
    [Serializable]
    public class UpdatedMarketDepthEventMessage : Message, ISkippableEvent
    {
        public UpdatedMarketDepthEventMessage(string symbolName)
            : base(MessageStrategyKind.Default)
        {
            SymbolName = symbolName;
        }

        public string SymbolName { get; }

        public bool IsTheSameEvent(ISkippableEvent message)
        {
            return message is UpdatedMarketDepthEventMessage other && string.Equals(other.SymbolName, SymbolName, StringComparison.OrdinalIgnoreCase);
        }
    }
}
