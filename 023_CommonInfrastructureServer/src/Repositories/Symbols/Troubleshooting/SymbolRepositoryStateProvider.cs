/*
 * Builds a troubleshooting state from the symbol repository's IsReady, read at the moment of each
 * call.
 */
using Common.Domain.Application;
using Common.Domain.Symbols;

namespace Common.Infrastructure.Server.Repositories.Symbols.Troubleshooting
{
    public class SymbolRepositoryStateProvider : ITroubleshootingServiceStateProvider
    {
        private readonly ISymbolRepository _symbolRepository;

        public SymbolRepositoryStateProvider(ISymbolRepository symbolRepository)
        {
            _symbolRepository = symbolRepository;
        }

        public IServiceState GetState()
        {
            // A new state object per call, so a snapshot taken earlier keeps its value when
            // readiness later changes.
            return new SymbolRepositoryState(_symbolRepository.IsReady);
        }
    }
}
