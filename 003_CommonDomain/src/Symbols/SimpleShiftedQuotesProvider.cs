using Common.Domain.Extensions;
using Common.Domain.Symbols.Quotes;
using Core.Container.Attributes;

namespace Common.Domain.Symbols
{
    /// <summary>
    /// Gives the symbol's own Bid or Ask, with no shift applied.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IShiftedQuotesProvider))]
    public class SimpleShiftedQuotesProvider : IShiftedQuotesProvider
    {
        public Quote? GetSpotQuote(ISymbol symbol, SpotPriceType spotPriceType)
        {
            return symbol.GetSpotQuote(spotPriceType);
        }

        public bool HasSpotQuote(ISymbol symbol, SpotPriceType spotPriceType)
        {
            return GetSpotQuote(symbol, spotPriceType).HasValue;
        }
    }
}
