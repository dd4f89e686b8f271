/*
 * Creates a daily change view model either from a symbol or directly from a nullable price
 * deviation value source.
 */
using Common.Domain.Symbols;
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.DailyChange
{
    public interface IDailyChangeValueSourceViewModelFactory
    {
        IDailyChangeValueSourceViewModel Create(ISymbol symbolModel);

        IDailyChangeValueSourceViewModel Create(IValueSourcePerDependency<PriceDeviation?> valueSource);
    }
}
