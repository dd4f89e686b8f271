/*
 * Creates per-side depth storages that all use the injected model factory, so the caller chooses
 * only the price ordering; MarketDepthModelStorage calls it once for bids and once for asks.
 */
using System.Collections.Generic;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Repositories.MarketDepth.Storage
{
    [Export(InstanceKind.Single, typeof(IMarketDepthModelPerQuoteTypeStorageFactory))]
    public class MarketDepthModelPerQuoteTypeStorageFactory : IMarketDepthModelPerQuoteTypeStorageFactory
    {
        private readonly IMarketDepthModelFactory _marketDepthModelFactory;

        public MarketDepthModelPerQuoteTypeStorageFactory(IMarketDepthModelFactory marketDepthModelFactory)
        {
            _marketDepthModelFactory = marketDepthModelFactory;
        }

        public IMarketDepthModelPerQuoteTypeStorage Create(IComparer<decimal> pricesComparer)
        {
            return new MarketDepthModelPerQuoteTypeStorage(_marketDepthModelFactory, pricesComparer);
        }
    }
}
