/*
 * Creates a subtitle value source from symbol, size and target contexts, a nullable price value
 * source and a profit sign.
 */
using Mobile.Domain.Context;
using Mobile.ViewModels.Chart.Targets;
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Targets.Trade
{
    public interface ISubtitleValueSourceFactory
    {
        ISubtitleValueSource Create(ISymbolContext symbolContext, ISizeContext sizeContext, ITargetContext targetContext, IValueSourcePerDependency<decimal?> priceValueSource, ProfitSign profitSign);
    }
}
