/*
 * Provides a fixed seven-day span as the range length used for splitting, and is registered as one
 * shared instance under both interfaces.
 */
using System;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Repositories.Deals
{
    [Export(InstanceKind.Single, typeof(IDealsSplitRangeStrategy), typeof(SplitRangeRequester.ISplitRangeStrategy))]
    public class DealsSplitRangeStrategy : IDealsSplitRangeStrategy, SplitRangeRequester.ISplitRangeStrategy
    {
        public TimeSpan RangeToSplit => TimeSpan.FromDays(7);
    }
}
