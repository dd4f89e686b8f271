/*
 * Creates an updateable depth model for a symbol, using the price comparer that the caller
 * supplies.
 */
using System.Collections.Generic;
using Common.Domain.Symbols;
using Common.Domain.Symbols.MarketDepth;

namespace Common.Infrastructure.Server.Repositories.MarketDepth.Storage
{
    public interface IMarketDepthModelFactory
    {
        IUpdateableMarketDepthModel Create(ISymbol symbolModel, IComparer<decimal> pricesComparer);
    }
}
