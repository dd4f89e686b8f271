/*
 * Declares the shared strategy provider repository contract: lookup by id, loading status, an item
 * collection, an asynchronous lookup wrapped in TryResult, and LoadMoreAsync for fetching further
 * items.
 */
using System.Threading;
using System.Threading.Tasks;
using Common.Domain;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;

namespace Mobile.Domain.Copy.StrategyProviders
{
    public interface IStrategyProviderRepositoryBase : IItemByIdProvider<IStrategyProvider>, ILoadingStatusProvider
    {
        IRepositoryItems<IStrategyProvider> StrategyProviders { get; }

        /// <summary>
        /// Takes the standard CancellationToken, unlike the services here that take
        /// IPublicCancellationToken.
        /// </summary>
        Task<TryResult<IStrategyProvider>> GetStrategyProviderOrNullAsync(long strategyProviderId,
            CancellationToken cancellationToken);

        Task<bool> LoadMoreAsync(CancellationToken cancellationToken);
    }
}
