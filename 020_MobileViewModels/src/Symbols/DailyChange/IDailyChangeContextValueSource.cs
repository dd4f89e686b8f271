/*
 * A value source of nullable PriceDeviation, so having no value is a valid state.
 */
using Common.Domain.Symbols;
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Symbols.DailyChange
{
    public interface IDailyChangeContextValueSource : IValueSource<PriceDeviation?>
    {
    }
}
