/*
 * An IRepositoryContextWatcher fixed to ISymbol, with no members of its own.
 */
using Common.Domain.Symbols;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Symbols.Watcher
{
    public interface ISymbolContextWatcher : IRepositoryContextWatcher<ISymbol>
    {
    }
}
