/*
 * Orders ask prices ascending and bid prices descending: for asks 1.10 comes before 1.20, for bids
 * 1.20 comes before 1.10. Any quote type other than Ask gets the descending order.
 */
using System.Collections.Generic;
using Common.Domain.Symbols.MarketDepth;
using Core.Container.Attributes;
using Core.Framework.Extension.Collections;

namespace Common.Infrastructure.Server.Repositories.MarketDepth.Storage
{
    [Export(InstanceKind.Single, typeof(IMarketDepthPricesComparerFactory))]
    public class MarketDepthPricesComparerFactory : IMarketDepthPricesComparerFactory
    {
        public IComparer<decimal> Create(MarketDepthQuoteType quoteType)
        {
            return quoteType == MarketDepthQuoteType.Ask ? (IComparer<decimal>)new RelayComparer<decimal>((x, y) => x.CompareTo(y)) : new RelayComparer<decimal>((x, y) => y.CompareTo(x));
        }
    }
}
