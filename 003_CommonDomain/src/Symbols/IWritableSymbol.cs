/*
 * Writable side of a symbol. It sets bid and ask together with a trend direction, and sets open,
 * high and low. It can recompute the spread and the ready state, and it raises the quotes-changed
 * event with flags that say which quotes changed.
 */
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;

namespace Common.Domain.Symbols
{
    public interface IWritableSymbol : ISymbol
    {
        void RaiseQuotesChangedEvent(IQuoteChangedFlags quoteChangedFlags);

        void UpdateAsk(Quote newValue, TrendDirection trendDirection);
        void UpdateBid(Quote newValue, TrendDirection trendDirection);

        void UpdateOpen(decimal newValue);
        void UpdateHigh(decimal newValue);
        void UpdateLow(decimal newValue);

        void RecalculateSpread();

        void UpdateIsReady();
    }
}
