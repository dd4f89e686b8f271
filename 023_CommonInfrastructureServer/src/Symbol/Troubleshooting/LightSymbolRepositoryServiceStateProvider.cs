/*
 * Reports the light symbol repository's state for troubleshooting; each GetState call takes a
 * fresh snapshot of its readiness flag and current symbols.
 */
using Common.Domain.Application;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories;
using Common.Domain.Symbols;

namespace Common.Infrastructure.Server.Symbol.Troubleshooting
{
    public class LightSymbolRepositoryServiceStateProvider : ITroubleshootingServiceStateProvider
    {
        private readonly ILazyLightSymbolRepository _lazyLightSymbolRepository;

        public LightSymbolRepositoryServiceStateProvider(ILazyLightSymbolRepository lazyLightSymbolRepository)
        {
            _lazyLightSymbolRepository = lazyLightSymbolRepository;
        }

        public IServiceState GetState()
        {
            return new LightSymbolRepositoryState(_lazyLightSymbolRepository.IsReady, _lazyLightSymbolRepository.Symbols);
        }
    }
}
