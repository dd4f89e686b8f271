/*
 * Contracts for a symbol picker that holds a list of row view models and a settable selection. A
 * second contract adds the selected symbol's quotes as text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Mobile.ViewModels.SymbolSelector
{
    public interface ISymbolSelectorViewModel : INotifyPropertyChanged, IDisposable
    {
        IList<ISymbolSelectorItemViewModel> Symbols { get; }
        ISymbolSelectorItemViewModel SelectedSymbol { get; set; }
        /// <summary>
        /// The event carries no arguments, so handlers must read SelectedSymbol themselves.
        /// </summary>
        event Action SelectedSymbolChanged;
    }

    public interface ISymbolSelectorViewModelWithQuotes : ISymbolSelectorViewModel
    {
        string SelectedSymbolQuotes { get; }
    }
}
