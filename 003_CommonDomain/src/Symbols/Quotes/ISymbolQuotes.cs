/*
 * Live quotes of a symbol. Bid, ask, high and low are quotes and open and spread are decimals, all
 * nullable. It also has trend directions for ask and bid, flags for whether each was received, and
 * two change notifications: a listener event and a QuoteType event.
 */
using System;
using Common.Domain.Application.Events;
using Common.Domain.Symbols.Trend;

namespace Common.Domain.Symbols.Quotes
{
    public interface ISymbolQuotes
    {
        Quote? Bid { get; }
        Quote? Ask { get; }
        decimal? Open { get; }
        Quote? High { get; }
        Quote? Low { get; }
        decimal? Spread { get; }

        TrendDirection AskDirection { get; }
        TrendDirection BidDirection { get; }

        bool IsBidReceived { get; }
        bool IsAskReceived { get; } 

        IEvent<IQuotesChangedListener> QuotesChangedEvent { get; }
        event Action<QuoteType> QuotesChanged;
    }
}
