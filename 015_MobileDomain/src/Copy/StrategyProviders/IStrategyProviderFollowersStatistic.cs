/*
 * Follower statistics: active and all-time counts as long values, plus the follower chart.
 */
namespace Mobile.Domain.Copy.StrategyProviders
{
    public interface IStrategyProviderFollowersStatistic
    {
        long ActiveFollowersCount { get; }
        long AllTimeFollowersCount { get; }
        IStrategyProviderFollowersChart FollowersChart { get; }
    }
}
