/*
 * Read-only bid, ask and spread for trading, each nullable when absent, plus the trend direction
 * of bid and of ask.
 */
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;
using System;

namespace Mobile.ViewModels.Symbols.Trade.Quotes
{
    public interface ISymbolTradeQuotesViewModel : IDisposable
    {
        Quote? Bid { get; }
        Quote? Ask { get; }
        decimal? Spread { get; }
        TrendDirection AskDirection { get; }
        TrendDirection BidDirection { get; }
    }
}
