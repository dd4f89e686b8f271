/*
 * Builds a tree of expandable view model groups from a flat list of symbols, with one group per
 * asset class. Each group holds the symbols of its default categories directly and one child view
 * model for each other category. Symbols are sorted once by asset class, then category, then their
 * own sorting number, and only then grouped. Because GroupBy keeps first-seen order, both the
 * groups and their items follow that sort. The injected factory builds the group view models, and
 * the caller's function builds the symbol view models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Repositories.Collections;
using Common.Domain.Sorting;
using Common.Domain.Symbols;
using Common.ViewModels.Collections;
using Common.ViewModels.Apps.TradeApp.Watchlist.FindSymbols;
using Core.Container.Attributes;

namespace Common.ViewModels.Apps.TradeApp.Watchlist.AddSymbols
{
    [Export(InstanceKind.Single, typeof(ISymbolViewModelsGroupService))]
    public class SymbolViewModelsGroupService : ISymbolViewModelsGroupService
    {
        private readonly ISymbolGroupsViewModelsFactory _symbolGroupsViewModelsFactory;

        public SymbolViewModelsGroupService(ISymbolGroupsViewModelsFactory symbolGroupsViewModelsFactory)
        {
            _symbolGroupsViewModelsFactory = symbolGroupsViewModelsFactory;
        }

        public IList<IExpandableGroup<object>> Group(IRepositoryItems<ILightSymbol> symbols,
            Func<ILightSymbol, IDisposable> symbolViewModelFactory)
        {
            var possibleSymbols = symbols
                .OrderBy(symbol => symbol.AssetClass.SortingNumber)
                .ThenBy(symbol => symbol.SymbolCategory.SortingNumber)
                .ThenBy(symbol => symbol.SortingNumber)
                .GroupBy(symbol => symbol.SymbolCategory.AssetClass);

            var result = new List<IExpandableGroup<object>>();
            result.AddRange(possibleSymbols.Select(grouping => CreateAssetClassViewModel(grouping, symbolViewModelFactory)));
            return result;
        }

        private IExpandableGroup<object> CreateAssetClassViewModel(IGrouping<IAssetClass, ILightSymbol> assetClassSymbol,
            Func<ILightSymbol, IDisposable> symbolViewModelFactory)
        {
            var assetClass = assetClassSymbol.Key;
            // Categories come out in first-seen order, which is the category sorting-number order
            // set up in Group.
            var symbolCategories = assetClassSymbol.GroupBy(symbol => symbol.SymbolCategory);

            var defaultCategorySymbols = new List<IDisposable>();
            var symbolCategoryViewModels = new List<IDisposable>();
            foreach (var symbolCategory in symbolCategories)
            {
                var symbolCategoryModel = symbolCategory.Key;
                var symbolViewModels = symbolCategory.Select(symbolViewModelFactory).ToList();
                // Default categories get no category view model of their own. For example, three
                // symbols from two default categories are all merged flat into the asset class
                // group.
                if (symbolCategoryModel.IsDefault)
                    defaultCategorySymbols.AddRange(symbolViewModels);
                else
                    symbolCategoryViewModels.Add(
                        _symbolGroupsViewModelsFactory.CreateSymbolCategoryViewModel(symbolCategoryModel,
                            symbolViewModels));
            }
            return _symbolGroupsViewModelsFactory.CreateAssetClassViewModel(assetClass, defaultCategorySymbols,
                symbolCategoryViewModels);
        }
    }
}
