/*
 * Symbol helpers that read the bid or ask quote selected by a SpotPriceType and check that both
 * quotes are present.
 */
using System;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Extensions
{
    public static class SymbolExtensions
    {
        public static Quote? GetSpotQuote(this ISymbol symbol, SpotPriceType spotPriceType)
        {
            // Returns the symbol's nullable Bid or Ask as it is, so the result may be null; other
            // enum values throw.
            switch (spotPriceType)
            {
                case SpotPriceType.Bid:
                    return symbol.Bid;
                case SpotPriceType.Ask:
                    return symbol.Ask;
                default:
                    throw new ArgumentOutOfRangeException(nameof(spotPriceType), spotPriceType, null);
            }
        }

        /// <summary>
        /// True once both Bid and Ask are known.
        /// </summary>
        public static bool HasQuotes(this ISymbol symbol)
        {
            return symbol.Bid.HasValue && symbol.Ask.HasValue;
        }
    }
}
