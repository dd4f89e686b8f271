/*
 * Creates a per-dependency source of a nullable decimal spread from symbol and size contexts.
 */
using Mobile.Domain.Context;
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Symbols.Vwap.ValueSources
{
    public interface ISpreadFromVwapQuoteValueSourceFactory
    {
        IValueSourcePerDependency<decimal?> Create(ISymbolContext symbolContext, ISizeContext sizeContext);
    }
}
