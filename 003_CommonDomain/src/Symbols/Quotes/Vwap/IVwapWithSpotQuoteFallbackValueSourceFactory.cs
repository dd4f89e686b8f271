/*
 * Creates per-dependency value sources of nullable quotes for a symbol, a size and a bid or ask
 * side of market depth. The two methods take the same arguments and differ only in using a live
 * subscription or a cached one.
 */
using Common.Domain.Sizes;
using Common.Domain.Symbols.MarketDepth;
using Common.Domain.ValueSources;

namespace Common.Domain.Symbols.Quotes.Vwap
{
    public interface IVwapWithSpotQuoteFallbackValueSourceFactory
    {
        IValueSourcePerDependency<Quote?> CreateWithLiveSubscription(ISymbol symbolModel,
            Size size,
            MarketDepthQuoteType marketDepthQuoteType);

        IValueSourcePerDependency<Quote?> CreateWithCachedSubscription(ISymbol symbolModel,
            Size size,
            MarketDepthQuoteType marketDepthQuoteType);
    }
}
