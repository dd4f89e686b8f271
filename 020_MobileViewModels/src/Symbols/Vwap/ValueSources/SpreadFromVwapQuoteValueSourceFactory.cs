/*
 * Creates spread value sources for a given symbol and size context, passing along the one quote
 * value source factory it was built with; each result is a new source owned by the caller.
 */
using Common.Domain.ValueSources;
using Mobile.Domain.Context;
using Mobile.ViewModels.Symbols.Vwap.ValueSources.ContextWrappers;

namespace Mobile.ViewModels.Symbols.Vwap.ValueSources
{
    public class SpreadFromVwapQuoteValueSourceFactory : ISpreadFromVwapQuoteValueSourceFactory
    {
        private readonly IVwapQuoteValueSourceFactory _vwapQuoteValueSourceFactory;

        public SpreadFromVwapQuoteValueSourceFactory(IVwapQuoteValueSourceFactory vwapQuoteValueSourceFactory)
        {
            _vwapQuoteValueSourceFactory = vwapQuoteValueSourceFactory;
        }
        
        public IValueSourcePerDependency<decimal?> Create(ISymbolContext symbolContext, ISizeContext sizeContext)
        {
            // The returned source builds its ask and bid wrappers immediately and must be disposed
            // to release them.
            return new SpreadFromVwapQuoteValueSource(symbolContext, sizeContext, _vwapQuoteValueSourceFactory);
        }
    }
}
