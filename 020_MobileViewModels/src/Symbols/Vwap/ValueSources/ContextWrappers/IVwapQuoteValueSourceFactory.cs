/*
 * Creates the same wrapper type as the context-aware factory, but from explicit symbol and size
 * contexts plus the quote type.
 */
using Common.Domain.Symbols.MarketDepth;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Symbols.Vwap.ValueSources.ContextWrappers
{
    public interface IVwapQuoteValueSourceFactory
    {
        IVwapQuoteValueSourceContextAwareWrapper Create(MarketDepthQuoteType marketDepthQuoteType, ISymbolContext symbolContext, ISizeContext sizeContext);
    }
}
