/*
 * Popular light symbols, exposed only as enabled ones and loaded through
 * LoadPopularSymbolsIfNeeded, with extended readiness.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols;

namespace Common.Domain.Repositories
{
    public interface ILazyPopularLightSymbolRepository : IReadyStatusProviderExtended
    {
        IRepositoryItems<ILightSymbol> EnabledSymbols { get; }

        void LoadPopularSymbolsIfNeeded();
    }
}
