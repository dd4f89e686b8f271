/*
 * Declares an asynchronous fetch of follower statistics for a strategy provider identified by its
 * long id.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Copy.StrategyProviders
{
    public interface IStrategyProviderFollowersStatisticService
    {
        Task<IStrategyProviderFollowersStatistic> GetFollowersStatisticAsync(long strategyProviderId, IPublicCancellationToken publicCancellationToken);
    }
}
