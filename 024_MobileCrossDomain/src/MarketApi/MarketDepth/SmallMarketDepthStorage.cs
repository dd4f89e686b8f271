/*
 * Keeps one market depth object per symbol name and creates each one on first request, passing it
 * the shared safe execute service. Get only looks up and returns null for unknown symbols, while
 * GetOrCreate adds a new entry.
 */
namespace Mobile.CrossDomain.MarketApi.MarketDepth
{
    using System;
    using System.Collections.Generic;

    public class SmallMarketDepthStorage : ISmallMarketDepthStorage
    {
        private readonly ISafeExecuteService _safeExecuteService;
        private readonly Dictionary<string, ISmallMarketDepth> _marketDepths;

        public SmallMarketDepthStorage(ISafeExecuteService safeExecuteService)
        {
            _safeExecuteService = safeExecuteService;
            // Keys ignore case, so "EURUSD" and "eurusd" refer to the same depth object.
            _marketDepths = new Dictionary<string, ISmallMarketDepth>(StringComparer.OrdinalIgnoreCase);
        }

        public bool Contains(string symbolName) => _marketDepths.ContainsKey(symbolName);

        public ISmallMarketDepth Get(string symbolName)
        {
            if (!_marketDepths.TryGetValue(symbolName, out var marketDepth))
            {
                return null;
            }

            return marketDepth;
        }

        public ISmallMarketDepth GetOrCreate(string symbolName)
        {
            // An existing entry is returned as is, so repeated calls give the same instance.
            if (_marketDepths.TryGetValue(symbolName, out var marketDepth))
            {
                return marketDepth;
            }
            marketDepth = new SmallMarketDepth(_safeExecuteService);
            _marketDepths.Add(symbolName, marketDepth);
            return marketDepth;
        }
    }
}
