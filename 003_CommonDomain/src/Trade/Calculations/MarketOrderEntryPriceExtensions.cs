using Common.Domain.Symbols;

namespace Common.Domain.Trade.Calculations
{
    public static class MarketOrderEntryPriceExtensions
    {
        /// <summary>
        /// The price a market order enters at: a buy at the Ask, a sell at the Bid. Null when the
        /// side or that quote is unknown.
        /// </summary>
        public static decimal? GetMarketOrderEntryPrice(this ISymbol symbol, TradeSide? tradeSide)
        {
            switch (tradeSide)
            {
                case TradeSide.Buy:
                    return symbol.Ask?.Value;
                case TradeSide.Sell:
                    return symbol.Bid?.Value;
                default:
                    return null;
            }
        }
    }
}
