/*
 * Builds the two kinds of symbol-group nodes, category nodes and asset-class nodes, so callers
 * need not supply the command factory that every node's expand and collapse logic requires.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Symbols;
using Common.ViewModels.Apps.TradeApp.Watchlist.AddSymbols;
using Common.ViewModels.Apps.TradeApp.Watchlist.FindSymbols;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.Groups
{
    /// <summary>
    /// Single-instance factory that passes the shared command factory into every group it creates. The
    /// item collections are handed over, so each new group takes ownership and disposes them.
    /// </summary>
    [Export(InstanceKind.Single, typeof (ISymbolGroupsViewModelsFactory))]
    public class SymbolGroupsViewModelsFactory : ISymbolGroupsViewModelsFactory
    {
        #region Fields

        /// <summary>
        /// Injected once and shared, without copying, by every node this factory creates.
        /// </summary>
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;

        #endregion


        #region Constructors

        public SymbolGroupsViewModelsFactory(IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
        }

        #endregion


        #region Methods

        /// <summary>
        /// Each call returns a new node that keeps the given collection itself and disposes its
        /// items when the node is disposed.
        /// </summary>
        public ISymbolCategoryViewModel CreateSymbolCategoryViewModel(ISymbolCategory symbolCategory,
            ICollection<IDisposable> symbolViewModels)
        {
            return new SymbolCategoryViewModel(symbolCategory, symbolViewModels, _mobileRelayCommandFactory);
        }

        /// <summary>
        /// The default-category symbols are listed before the category groups in the new node, and
        /// both sets are disposed with it.
        /// </summary>
        public IAssetClassViewModel CreateAssetClassViewModel(IAssetClass assetClass,
            ICollection<IDisposable> defaultCategorySymbols,
            ICollection<IDisposable> symbolCategories)
        {
            return new AssetClassViewModel(assetClass, defaultCategorySymbols, symbolCategories, _mobileRelayCommandFactory);
        }

        #endregion
    }
}
