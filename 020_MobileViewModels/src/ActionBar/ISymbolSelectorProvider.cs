/*
 * Holds a symbol context; subscribers re-read it when SymbolContextChanged fires.
 */
using System;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.ActionBar
{
    public interface ISymbolSelectorProvider
    {
        ISymbolContext SymbolContext { get; }
        event Action SymbolContextChanged;
    }
}
