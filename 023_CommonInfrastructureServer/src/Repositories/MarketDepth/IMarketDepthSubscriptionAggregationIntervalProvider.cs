/*
 * Exposes one time span that serves as the market depth subscription aggregation interval.
 */
using Core.Framework.Extension.Connection;
using System;

namespace Common.Infrastructure.Server.Repositories.MarketDepth
{
    public interface IMarketDepthSubscriptionAggregationIntervalProvider
    {
        TimeSpan SubscriptionAggregationInterval { get; }
    }
}
