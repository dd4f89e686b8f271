/*
 * Reports the currently subscribed symbol states for troubleshooting. A new snapshot is built from
 * the provider on every GetState call.
 */
using Common.Domain.Application;
using Common.Domain.Symbols;

namespace Common.Infrastructure.Server.Symbol
{
    public class SymbolStatesTroubleshootingProvider : ITroubleshootingServiceStateProvider
    {
        private readonly ISubscribedSymbolStatesProvider _subscribedSymbolStatesProvider;

        public SymbolStatesTroubleshootingProvider(ISubscribedSymbolStatesProvider subscribedSymbolStatesProvider)
        {
            _subscribedSymbolStatesProvider = subscribedSymbolStatesProvider;
        }

        public IServiceState GetState()
        {
            // Wrapped in a state object that carries a fixed name.
            return new SymbolsListState(_subscribedSymbolStatesProvider.GetSubscribedSymbolStates());
        }
    }
}
