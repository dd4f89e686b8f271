/*
 * Picks a decimal price comparer according to the market depth quote type.
 */
using System.Collections.Generic;
using Common.Domain.Symbols.MarketDepth;

namespace Common.Infrastructure.Server.Repositories.MarketDepth.Storage
{
    public interface IMarketDepthPricesComparerFactory
    {
        IComparer<decimal> Create(MarketDepthQuoteType quoteType);
    }
}
