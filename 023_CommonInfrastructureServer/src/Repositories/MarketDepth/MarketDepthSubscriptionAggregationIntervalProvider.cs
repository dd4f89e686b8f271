/*
 * Supplies the fixed 200 millisecond interval that MarketDepthSubscriptionManager passes to its
 * subscription aggregator factory.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.Repositories.MarketDepth
{
    [Export(InstanceKind.Single, typeof(IMarketDepthSubscriptionAggregationIntervalProvider))]
    public class MarketDepthSubscriptionAggregationIntervalProvider : IMarketDepthSubscriptionAggregationIntervalProvider
    {
        public TimeSpan SubscriptionAggregationInterval { get; } = 200.Milliseconds();
    }
}
