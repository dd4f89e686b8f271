using System;
using System.ComponentModel;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Symbols.AffectedSymbols
{
    /// <summary>
    /// One symbol affected by an economic event; its command opens the symbol overview.
    /// </summary>
    public interface IAffectedSymbolItemViewModel : INotifyPropertyChanged, IDisposable
    {
        string Name { get; }

        string Description { get; }

        IMobileCommand ShowSymbolOverviewCommand { get; }
    }
}
