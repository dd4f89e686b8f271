/*
 * Creates a per-quote-type storage bound to the given price comparer.
 */
using System.Collections.Generic;

namespace Common.Infrastructure.Server.Repositories.MarketDepth.Storage
{
    public interface IMarketDepthModelPerQuoteTypeStorageFactory
    {
        IMarketDepthModelPerQuoteTypeStorage Create(IComparer<decimal> pricesComparer);
    }
}
