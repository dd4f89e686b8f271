/*
 * Hands out one cached market depth model per symbol id and depth side, building it on first
 * request around the model the underlying repository returns. The cache is emptied whenever the
 * underlying repository becomes ready. Models built against its earlier state are therefore not
 * reused, and later requests build fresh ones.
 */
using System.Collections.Generic;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols.MarketDepth.Cached
{
    [Export(InstanceKind.Single, typeof(IMarketDepthCachedRepository))]
    public class MarketDepthCachedRepository : IMarketDepthCachedRepository
    {
        private readonly IMarketDepthRepository _marketDepthRepository;
        private readonly IFactory<IMarketDepthModel, MarketDepthQuoteType, IMarketDepthCachedModel>
            _cachedModelsFactory;

        private readonly Dictionary<CachedMarketDepthKey, IMarketDepthCachedModel> _cachedModels =
            new Dictionary<CachedMarketDepthKey, IMarketDepthCachedModel>();

        public MarketDepthCachedRepository(IMarketDepthRepository marketDepthRepository,
            IFactory<IMarketDepthModel, MarketDepthQuoteType, IMarketDepthCachedModel> cachedModelsFactory)
        {
            _marketDepthRepository = marketDepthRepository;
            _cachedModelsFactory = cachedModelsFactory;

            marketDepthRepository.IsReadyChanged += OnMarketDepthRepositoryIsReadyChanged;
        }

        private void OnMarketDepthRepositoryIsReadyChanged()
        {
            // Only the transition to ready clears the cache; becoming not ready leaves it as it
            // is.
            if (_marketDepthRepository.IsReady)
            {
                _cachedModels.Clear();
            }
        }

        public IMarketDepthCachedModel GetMarketDepthForSymbol(ISymbol symbol,
            MarketDepthQuoteType marketDepthQuoteType)
        {
            // Keyed by symbol id rather than the symbol object, so different ISymbol instances
            // with the same id share a cached model.
            CachedMarketDepthKey cachedMarketDepthKey = new CachedMarketDepthKey(symbol.Id, marketDepthQuoteType);
            return _cachedModels.GetOrCreateItem(cachedMarketDepthKey, () =>
            {
                IMarketDepthModel originalMarketDepthModel =
                    _marketDepthRepository.GetMarketDepthForSymbol(symbol, marketDepthQuoteType);
                return _cachedModelsFactory.Create(originalMarketDepthModel, marketDepthQuoteType);
            });
        }

        /// <summary>
        /// Value key whose equality and hash use only the symbol id and depth side. Because it does
        /// not implement IEquatable, dictionary lookups go through the Equals(object) override.
        /// </summary>
        private struct CachedMarketDepthKey
        {
            public CachedMarketDepthKey(long symbolId, MarketDepthQuoteType marketDepthQuoteType)
            {
                SymbolId = symbolId;
                MarketDepthQuoteType = marketDepthQuoteType;
            }

            public long SymbolId { get; }
            public MarketDepthQuoteType MarketDepthQuoteType { get; }

            public bool Equals(CachedMarketDepthKey other)
            {
                return SymbolId == other.SymbolId && MarketDepthQuoteType == other.MarketDepthQuoteType;
            }

            public override bool Equals(object obj)
            {
                if (ReferenceEquals(null, obj))
                {
                    return false;
                }

                return obj is CachedMarketDepthKey && Equals((CachedMarketDepthKey) obj);
            }

            public override int GetHashCode()
            {
                unchecked
                {
                    // Example: symbol id 2 hashes to 2, times 397 gives 794, which is XORed with
                    // the side's enum value. unchecked lets the product wrap instead of throwing
                    // for large ids, even in a checked build.
                    return (SymbolId.GetHashCode() * 397) ^ (int) MarketDepthQuoteType;
                }
            }
        }
    }
}
