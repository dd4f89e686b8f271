/*
 * Immutable key for one market-depth subscription: it holds the symbol id, the context id the
 * subscription was created under and whether it is forced, and logs show only the symbol id.
 */
using Common.Domain.Symbols.Quotes;
using JetBrains.Annotations;

namespace Common.Infrastructure.Server.Repositories.MarketDepth
{
    [UsedImplicitly]
    public class FrontendMarketDepthSubscriptionKey : ISubscriptionKey
    {
        public FrontendMarketDepthSubscriptionKey(long symbolId, int contextId, bool isForced)
        {
            ContextId = contextId;
            IsForced = isForced;
            SymbolId = symbolId;
        }

        public long SymbolId { get; }

        public int ContextId { get; }

        public bool IsForced { get; }

        public string GetStringRepresentationForLogger()
        {
            return SymbolId.ToString();
        }
    }
}
