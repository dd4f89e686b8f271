/*
 * Disposable observer that reports lot, unit and stake changes through three separate
 * parameterless events.
 */
using System;

namespace Mobile.ViewModels.Symbols
{
    public interface ISymbolContextSizeConstraintsObserver : IDisposable
    {
        event Action LotsChanged;
        event Action UnitsChanged;
        event Action StakesChanged;
    }
}
