/*
 * Holds the per-day follower counts for a strategy provider's followers chart, keeping the
 * caller's list reference.
 */
using System.Collections.Generic;

namespace Mobile.Domain.Copy.StrategyProviders
{
    public class StrategyProviderFollowerChart : IStrategyProviderFollowersChart
    {
        public StrategyProviderFollowerChart(IReadOnlyList<IStrategyProviderFollowersChartDay> days)
        {
            Days = days;
        }

        public IReadOnlyList<IStrategyProviderFollowersChartDay> Days { get; }
    }
}
