/*
 * Creates per-dependency value sources for a symbol's daily price change, which may be null, and
 * for its sign.
 */
using Common.Domain.ValueSources;

namespace Common.Domain.Symbols.Quotes.ValueSources
{
    public interface IPriceDeviationValueSourceFactory
    {
        IValueSourcePerDependency<PriceDeviation?> CreateDailyChange(ISymbol symbol);

        IValueSourcePerDependency<DeviationSign> CreateDailyPriceDeviationSign(ISymbol symbol);
    }
}
