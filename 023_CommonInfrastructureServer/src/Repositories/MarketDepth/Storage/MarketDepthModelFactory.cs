/*
 * Creates a new market depth model for one symbol, ordered by the given price comparer; the
 * factory keeps no state, so each call returns a separate instance.
 */
using System.Collections.Generic;
using Common.Domain.Symbols;
using Common.Domain.Symbols.MarketDepth;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Repositories.MarketDepth.Storage
{
    [Export(InstanceKind.Single, typeof(IMarketDepthModelFactory))]
    public class MarketDepthModelFactory : IMarketDepthModelFactory
    {
        public IUpdateableMarketDepthModel Create(ISymbol symbolModel, IComparer<decimal> pricesComparer)
        {
            return new MarketDepthModel(symbolModel, pricesComparer);
        }
    }
}
