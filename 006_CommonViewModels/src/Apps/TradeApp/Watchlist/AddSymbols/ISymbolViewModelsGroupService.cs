/*
 * Contract that arranges symbols into expandable groups and builds each item's view model through
 * the supplied factory function.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols;
using Common.ViewModels.Collections;

namespace Common.ViewModels.Apps.TradeApp.Watchlist.AddSymbols
{
    public interface ISymbolViewModelsGroupService
    {
        IList<IExpandableGroup<object>> Group(IRepositoryItems<ILightSymbol> symbols,
            Func<ILightSymbol, IDisposable> symbolViewModelFactory);
    }
}
