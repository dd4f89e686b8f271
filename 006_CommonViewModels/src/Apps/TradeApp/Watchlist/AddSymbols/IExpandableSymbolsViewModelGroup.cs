/*
 * Contract for a named, disposable expandable group whose items are symbol-related view models.
 */
using System;
using Common.Domain.Symbols;
using Common.ViewModels.Collections;

namespace Common.ViewModels.Apps.TradeApp.Watchlist.AddSymbols
{
    public interface IExpandableSymbolsViewModelGroup : IExpandableGroup<object>, IDisposable
    {
        string Name { get; }
    }
}
