/*
 * Stores symbols added through Add and finds them by id, by name or by either of two alias kinds,
 * with every lookup prefixed Try.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Symbols;

namespace Common.Domain.Repositories
{
    public interface ILoadedSymbolStorage : IReadyStatusProvider
    {
        ISymbol TryGetLoadedSymbolById(long symbolId);

        ISymbol TryGetLoadedSymbolByName(string symbolName);

        ISymbol TryGetLoadedSymbolByTradingCentralAlias(string symbolAlias);

        ISymbol TryGetLoadedSymbolByAutochartistAlias(string symbolAlias);

        void Add(ISymbol symbolModel);
    }
}
