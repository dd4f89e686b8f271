/*
 * Lightweight symbol row: name, description, the underlying symbol, a select command and a nested
 * view model for inclusion state.
 */
using System;
using System.ComponentModel;
using Common.Domain.Symbols;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree
{
    public interface ILightSymbolViewModel : INotifyPropertyChanged, IDisposable
    {
        string Name { get; }
        string Description { get; }
        ILightSymbol Symbol { get; }

        IMobileCommand SelectCommand { get; }

        IIncludableSymbolViewModel IncludableSymbolViewModel { get; }
    }
}
