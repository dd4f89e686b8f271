/*
 * Follower figures for a strategy provider: the active count, the all-time count and the chart,
 * each stored as given at construction, with no check that ties the two counts together.
 */
namespace Mobile.Domain.Copy.StrategyProviders
{
    public class StrategyProviderFollowersStatistic : IStrategyProviderFollowersStatistic
    {
        public StrategyProviderFollowersStatistic(long activeFollowersCount, long allTimeFollowersCount, IStrategyProviderFollowersChart followersChart)
        {
            ActiveFollowersCount = activeFollowersCount;
            AllTimeFollowersCount = allTimeFollowersCount;
            FollowersChart = followersChart;
        }

        public long ActiveFollowersCount { get; }
        public long AllTimeFollowersCount { get; }
        public IStrategyProviderFollowersChart FollowersChart { get; }
    }
}
