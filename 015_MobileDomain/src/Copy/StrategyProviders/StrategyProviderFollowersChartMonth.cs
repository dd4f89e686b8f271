/*
 * One month's average follower count for a strategy provider's chart; the month time is stored as
 * given, without conversion.
 */
using System;

namespace Mobile.Domain.Copy.StrategyProviders
{
    public class StrategyProviderFollowersChartMonth : IStrategyProviderFollowersChartMonth
    {
        public StrategyProviderFollowersChartMonth(DateTime monthInUtc, long followersAverageCount)
        {
            MonthInUtc = monthInUtc;
            FollowersAverageCount = followersAverageCount;
        }

        public DateTime MonthInUtc { get; }
        public long FollowersAverageCount { get; }
    }
}
