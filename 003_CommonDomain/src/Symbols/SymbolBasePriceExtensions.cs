using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Symbols
{
    /// <summary>
    /// Prices that stop-loss and take-profit distances are measured from. A protection closes the
    /// position, so it is met on the closing side of the book: Bid for a buy, Ask for a sell.
    /// Null while that quote is not known.
    /// </summary>
    public static class SymbolBasePriceExtensions
    {
        public static Quote? GetStopLossBasePrice(this ISymbol symbol, TradeSide tradeSide)
        {
            return GetClosingQuote(symbol, tradeSide);
        }

        public static Quote? GetTakeProfitBasePrice(this ISymbol symbol, TradeSide tradeSide)
        {
            return GetClosingQuote(symbol, tradeSide);
        }

        private static Quote? GetClosingQuote(ISymbol symbol, TradeSide tradeSide)
        {
            return tradeSide == TradeSide.Buy ? symbol.Bid : symbol.Ask;
        }
    }
}
