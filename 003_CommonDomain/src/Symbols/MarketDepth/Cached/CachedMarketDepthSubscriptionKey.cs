/*
 * Holds the symbol, the context id current at creation and the spot quote subscription that a
 * cached market depth subscription releases when it ends.
 */
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Symbols.MarketDepth.Cached
{
    public class CachedMarketDepthSubscriptionKey : ISubscriptionKey
    {
        public CachedMarketDepthSubscriptionKey(ISymbol symbolModel, int contextId,
            ISubscription spotQuotesSubscription)
        {
            SymbolModel = symbolModel;
            ContextId = contextId;
            SpotQuotesSubscription = spotQuotesSubscription;
        }

        public ISymbol SymbolModel { get; }
        /// <summary>
        /// Compared on unsubscribe with the provider's current id, so subscriptions from an earlier
        /// readiness state are ignored.
        /// </summary>
        public int ContextId { get; }
        public ISubscription SpotQuotesSubscription { get; }

        public string GetStringRepresentationForLogger()
        {
            return $"Cached Market Depth for symbol: {SymbolModel}";
        }
    }
}
