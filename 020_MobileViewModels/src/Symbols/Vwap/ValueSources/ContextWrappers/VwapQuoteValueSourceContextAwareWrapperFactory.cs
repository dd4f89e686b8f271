/*
 * Binds the symbol and size contexts injected into it to quote wrappers, so callers choose only
 * the market depth side. Being per dependency, each consumer gets its own factory holding the
 * contexts resolved for it, and creation is delegated to the quote value source factory.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Mobile.ViewModels.Symbols.Vwap.ValueSources.ContextWrappers
{
    [Export(InstanceKind.PerDependency, typeof(IVwapQuoteValueSourceContextAwareWrapperFactory))]
    public class VwapQuoteValueSourceContextAwareWrapperFactory : IVwapQuoteValueSourceContextAwareWrapperFactory
    {
        private readonly IVwapQuoteValueSourceFactory _vwapQuoteValueSourceFactory;
        private readonly ISymbolContext _symbolContext;
        private readonly ISizeContext _sizeContext;

        public VwapQuoteValueSourceContextAwareWrapperFactory(IVwapQuoteValueSourceFactory vwapQuoteValueSourceFactory, ISymbolContext symbolContext, ISizeContext sizeContext)
        {
            _vwapQuoteValueSourceFactory = vwapQuoteValueSourceFactory;
            _symbolContext = symbolContext;
            _sizeContext = sizeContext;
        }
        
        public IVwapQuoteValueSourceContextAwareWrapper Create(Common.Domain.Symbols.MarketDepth.MarketDepthQuoteType marketDepthQuoteType)
        {
            // Each call returns a new wrapper that follows later changes of these same contexts;
            // the caller must dispose it to detach it from them.
            return _vwapQuoteValueSourceFactory.Create(marketDepthQuoteType, _symbolContext, _sizeContext);
        }
    }
}
