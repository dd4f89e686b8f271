/*
 * Contract for building category and asset class view models. An asset class view model takes
 * default-category symbols directly, plus category view models that are already built.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Symbols;
using Common.ViewModels.Apps.TradeApp.Watchlist.AddSymbols;

namespace Common.ViewModels.Apps.TradeApp.Watchlist.FindSymbols
{
    public interface ISymbolGroupsViewModelsFactory
    {
        ISymbolCategoryViewModel CreateSymbolCategoryViewModel(ISymbolCategory symbolCategory, ICollection<IDisposable> symbolViewModels);
        IAssetClassViewModel CreateAssetClassViewModel(IAssetClass assetClass, ICollection<IDisposable> defaultCategorySymbols, ICollection<IDisposable> symbolCategories);
    }
}
