/*
 * Builds a dictionary that maps symbol overview tab kinds to view model types.
 */
namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    using MainTab;
    using System;
    using System.Collections.Generic;

    public interface ISymbolOverviewTabKindToViewModelTypeDictionary
    {
        Dictionary<SymbolOverviewTabs, Type> Create();
    }
}
