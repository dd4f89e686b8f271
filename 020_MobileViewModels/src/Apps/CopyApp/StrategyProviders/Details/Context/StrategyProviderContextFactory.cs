/*
 * Creates a strategy provider context once the filtered repository is ready. It waits for
 * readiness, fetches the provider by id and wraps it in a new StrategyProviderContext. It returns
 * null when the fetch fails or finds no provider. The caller owns the returned context and should
 * dispose it, since the context stays subscribed to the repository.
 */
using System.Threading.Tasks;
using Common.Domain;
using Common.Domain.Application.Ready;
using Common.Domain.Extensions;
using Common.Domain.Statistic;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Context
{
    [Export(InstanceKind.Single, "Copy", typeof(IStrategyProviderContextFactory))]
    public class StrategyProviderContextFactory : IStrategyProviderContextFactory
    {
        private readonly IFilteredStrategyProviderRepository _filteredStrategyProviderRepository;

        public StrategyProviderContextFactory(IFilteredStrategyProviderRepository filteredStrategyProviderRepository)
        {
            _filteredStrategyProviderRepository = filteredStrategyProviderRepository;
        }

        public async Task<IStrategyProviderContext?> CreateAsync(long strategyProviderId,
            IPublicCancellationToken cancellationToken)
        {
            // Waiting first means the lookup below runs against a ready repository.
            await _filteredStrategyProviderRepository.ReadyAsync(cancellationToken);
            TryResult<IStrategyProvider?> result = await _filteredStrategyProviderRepository
                .GetStrategyProviderOrNullAsync(strategyProviderId, cancellationToken.SystemThreadingToken);

            if (result is {IsSuccess: true, Value: { } newStrategyProvider})
            {
                return new StrategyProviderContext(newStrategyProvider, _filteredStrategyProviderRepository);
            }

            return null;
        }
    }
}
