/*
 * Light symbol repository with all symbols, enabled symbols and lookup by id; loading is requested
 * through LoadItemsIfNeeded.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols;

namespace Common.Domain.Repositories
{
    public interface ILazyLightSymbolRepository : IReadyStatusProviderExtended
    {
        IRepositoryItems<ILightSymbol> Symbols { get; }
        IRepositoryItems<ILightSymbol> EnabledSymbols { get; }

        ILightSymbol GetSymbolById(long symbolId);

        void LoadItemsIfNeeded();
    }
}
