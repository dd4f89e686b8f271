using System;

namespace Mobile.ViewModels.Symbols.Watcher
{
    public interface ISymbolContextWatcher : IDisposable
    {
    }
}
