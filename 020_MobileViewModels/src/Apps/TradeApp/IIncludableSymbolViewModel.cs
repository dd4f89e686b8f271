/*
 * Inclusion toggle for a symbol. IsIncluded has no setter here, and an async command toggles it,
 * with change notification.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Commands.Async;

namespace Mobile.ViewModels.Apps.TradeApp
{
    public interface IIncludableSymbolViewModel : INotifyPropertyChanged, IDisposable
    {
        bool IsIncluded { get; }
        IAsyncMobileCommand ToggleIsIncludedCommand { get; }
    }
}
