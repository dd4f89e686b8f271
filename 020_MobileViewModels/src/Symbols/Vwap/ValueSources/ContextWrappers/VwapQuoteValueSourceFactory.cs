/*
 * Creates context-aware quote wrappers for a given market depth side and pair of contexts, handing
 * each the one shared VWAP-with-spot-fallback factory. It keeps no state beyond that factory, so
 * callers with different contexts receive independent wrappers.
 */
using Common.Domain.Symbols.Quotes.Vwap;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Mobile.ViewModels.Symbols.Vwap.ValueSources.ContextWrappers
{
    /// <summary>
    /// Single; it holds no per-instrument state, and the contexts are passed to each Create
    /// call.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IVwapQuoteValueSourceFactory))]
    public class VwapQuoteValueSourceFactory : IVwapQuoteValueSourceFactory
    {
        private readonly IVwapWithSpotQuoteFallbackValueSourceFactory _vwapWithSpotQuoteFallbackValueSourceFactory;

        public VwapQuoteValueSourceFactory(IVwapWithSpotQuoteFallbackValueSourceFactory vwapWithSpotQuoteFallbackValueSourceFactory)
        {
            _vwapWithSpotQuoteFallbackValueSourceFactory = vwapWithSpotQuoteFallbackValueSourceFactory;
        }
        
        public IVwapQuoteValueSourceContextAwareWrapper Create(Common.Domain.Symbols.MarketDepth.MarketDepthQuoteType marketDepthQuoteType, ISymbolContext symbolContext, ISizeContext sizeContext)
        {
            // The wrapper subscribes to both contexts and builds its inner source inside its
            // constructor, so the returned object already has a source to read from.
            return new VwapQuoteValueSourceContextAwareWrapper(_vwapWithSpotQuoteFallbackValueSourceFactory, symbolContext, sizeContext, marketDepthQuoteType);
        }
    }
}
