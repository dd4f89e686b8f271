/*
 * Produces refresh promises for single symbols. Readiness comes from the depth subscription
 * manager and depth repository passed to the base wrapper.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Core.Container;
using Core.Container.Attributes;

namespace Common.Domain.Symbols.MarketDepth.Cached
{
    [Export(InstanceKind.Single, typeof(IMarketDepthRefreshService))]
    public class MarketDepthRefreshService : ReadyStatusWrapper, IMarketDepthRefreshService
    {
        private readonly IFactory<ISymbol, IRefreshSymbolMarketDepthPromise> _refreshMarketDepthPromiseFactory;

        public MarketDepthRefreshService(IMarketDepthSubscriptionManager marketDepthSubscriptionManager, IMarketDepthRepository marketDepthRepository,
            IFactory<ISymbol, IRefreshSymbolMarketDepthPromise> refreshMarketDepthPromiseFactory) : base(marketDepthSubscriptionManager, marketDepthRepository)
        {
            _refreshMarketDepthPromiseFactory = refreshMarketDepthPromiseFactory;
        }

        public IPromise<PromiseResult> RefreshMarketDepthFor(ISymbol symbolModel)
        {
            // Each call builds a new promise, and the shown promise starts its work in its
            // constructor, so two calls run two independent refreshes.
            return _refreshMarketDepthPromiseFactory.Create(symbolModel);
        }
    }
}
