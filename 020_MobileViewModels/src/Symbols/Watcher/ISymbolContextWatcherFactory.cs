/*
 * Creates a watcher bound to one symbol context.
 */
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Symbols.Watcher
{
    public interface ISymbolContextWatcherFactory
    {
        ISymbolContextWatcher Create(ISymbolContext symbolContext);
    }
}
