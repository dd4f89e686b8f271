/*
 * Gets a symbol's bid or ask spot quote, which may be null, and checks whether one exists.
 */
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Symbols
{
    public interface IShiftedQuotesProvider
    {
        Quote? GetSpotQuote(ISymbol symbol, SpotPriceType spotPriceType);
        bool HasSpotQuote(ISymbol symbol, SpotPriceType spotPriceType);
    }
}
