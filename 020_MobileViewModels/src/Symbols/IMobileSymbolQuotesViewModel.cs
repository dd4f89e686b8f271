/*
 * Exposes bid, ask, spread, high and low for a symbol, each nullable. The two events carry no
 * data, so listeners re-read the properties when quotes or HasQuotes change.
 */
using System;
using System.ComponentModel;
using Common.Domain.Symbols.Quotes;

namespace Mobile.ViewModels.Symbols
{
    public interface IMobileSymbolQuotesViewModel : INotifyPropertyChanged, IDisposable
    {
        string BidAskDescription { get; }
        Quote? Bid { get; }
        Quote? Ask { get; }
        decimal? Spread { get; }
        Quote? High { get; }
        Quote? Low { get; }
        bool HasQuotes { get; }
        event Action QuotesChanged;
        event Action HasQuotesChanged;
    }
}
