/*
 * Holds a fixed snapshot of one watchlist row, built from stored price values, so a row can exist
 * before any live symbol model does. Raw prices become quotes using the row's digit settings, and
 * the daily change sits in a source that never varies. SortOrder is the only value changed after
 * construction.
 */
using Common.Domain;
using Common.Domain.Extensions;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;
using Common.Domain.ValueSources;
using Mobile.LocalizedStrings;
using System;


namespace Mobile.Domain.Watchlist
{
    public sealed class CachedWatchlistSymbolItem : IWatchlistSymbolItem, IDisposable
    {
        public CachedWatchlistSymbolItem(string name, SymbolState symbolState, int digits, int pipPosition, decimal dailyChangeInPips, decimal dailyChangeInPercentage, decimal high, decimal low, decimal bid, decimal ask, int sortOrder)
        {
            Name = name;
            // DigitsInfo is assigned first because each ToQuote call below reads it to format the
            // raw decimal.
            DigitsInfo = new DigitsInfo(digits, pipPosition);
            High = high.ToQuote(DigitsInfo);
            Low = low.ToQuote(DigitsInfo);
            Ask = ask.ToQuote(DigitsInfo);
            Bid = bid.ToQuote(DigitsInfo);
            // Pip and percentage change are combined into one PriceDeviation and exposed through a
            // constant source, as a snapshot has nothing to recompute.
            DailyChange = new ConstantValueSource<PriceDeviation?>(new PriceDeviation(dailyChangeInPips, dailyChangeInPercentage));
            SymbolState = symbolState;
            // A cached snapshot has no previous quote to compare with, so both trends start and
            // stay at Same.
            AskDirection = TrendDirection.Same;
            BidDirection = TrendDirection.Same;
            SortOrder = sortOrder;
        }

        public Quote? Bid { get; }
        public Quote? Ask { get; }
        public Quote? High { get; }
        public Quote? Low { get; }
        public string Name { get; }
        public IValueSourcePerDependency<PriceDeviation?> DailyChange { get; }
        public SymbolState SymbolState { get; }
        public event Action<IQuoteChangedFlags>? QuotesChanged;
        public event Action? SymbolStateChanged;
        public event Action? AskDirectionChanged;
        public event Action? BidDirectionChanged;
        public TrendDirection AskDirection { get; }
        public TrendDirection BidDirection { get; }
        public DigitsInfo DigitsInfo { get; }

        /// <summary>
        /// The one property with a setter, so the row's position can be rewritten after
        /// construction.
        /// </summary>
        public int SortOrder { get; set; }

        /// <summary>
        /// Always null, since this snapshot has no live symbol model behind it.
        /// </summary>
        public ISymbol? TryGetSymbolModel() => null;

        public void Dispose()
        {
        }
    }
}
