/*
 * Write side of the watchlist symbol cache: each method takes the displayed item plus one new
 * value to record for it, such as a quote, sort order, daily change or symbol state.
 */
using Common.Domain.Symbols;

namespace Mobile.Domain.Watchlist
{
    /// <summary>
    /// All methods check if SymbolState is Online. If not, value is not stored.
    /// </summary>
    public interface IWatchlistSymbolsCacheService
    {
        void UpdateBid(IWatchlistSymbolItem watchlistSymbolItem, decimal bid);

        void UpdateAsk(IWatchlistSymbolItem watchlistSymbolItem, decimal ask);
        void UpdateHigh(IWatchlistSymbolItem watchlistSymbolItem, decimal high);
        void UpdateLow(IWatchlistSymbolItem watchlistSymbolItem, decimal low);

        void UpdateSortOrder(IWatchlistSymbolItem watchlistSymbolItem, int sortOrder);
        
        /// <summary>
        /// Both forms of the daily change, in pips and in percent, are passed together.
        /// </summary>
        void UpdateDailyChange(IWatchlistSymbolItem watchlistSymbolItem, decimal priceDeviationInPips, decimal priceDeviationInPercentage);

        void UpdateSymbolStatus(IWatchlistSymbolItem watchlistSymbolItem, SymbolState symbolState);
    }
}
