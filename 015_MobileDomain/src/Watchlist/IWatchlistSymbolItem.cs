using Common.Domain;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;
using Common.Domain.ValueSources;
using System;

namespace Mobile.Domain.Watchlist
{
    /// <summary>
    /// In this DTO we mix elements from Symbol and elements from symbol configuration for watchlist.
    /// </summary>
    public interface IWatchlistSymbolItem : IDisposable
    {
        /// <summary>
        /// If SymbolState.Query, then Bid may be null.
        /// </summary>
        Quote? Bid { get; }

        /// <summary>
        /// If SymbolState.Query, then Ask may be null.
        /// </summary>
        Quote? Ask { get; }

        /// <summary>
        /// Nullable like Bid and Ask, for example while there is no quote yet.
        /// </summary>
        Quote? High { get; }

        Quote? Low { get; }

        /// <summary>
        /// Daily change from when market opens (in profit => bid is higher).
        /// </summary>
        IValueSourcePerDependency<PriceDeviation?> DailyChange { get; }

        /// <summary>
        /// Query state means quotes may be missing.
        /// </summary>
        SymbolState SymbolState { get; }

        TrendDirection AskDirection { get; }
        TrendDirection BidDirection { get; }
        DigitsInfo DigitsInfo { get; }
        /// <summary>
        /// Settable to reorder; persisted through UpdateSortOrder.
        /// </summary>
        int SortOrder { get; set; }
        string Name { get; }

        event Action SymbolStateChanged;
        /// <summary>
        /// Flags tell which quotes changed, so listeners can update only those.
        /// </summary>
        event Action<IQuoteChangedFlags> QuotesChanged;
        event Action AskDirectionChanged;
        event Action BidDirectionChanged;

        /// <summary>
        /// May return null for items built from the cache rather than the server.
        /// </summary>
        ISymbol TryGetSymbolModel();
    }
}
