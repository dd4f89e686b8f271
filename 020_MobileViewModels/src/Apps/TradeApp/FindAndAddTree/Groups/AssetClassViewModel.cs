/*
 * Groups one asset class's symbols into an expandable node whose children are its default-category
 * symbols followed by its category groups. The two collections are combined into one array at
 * construction, and this node disposes every child before the base class cleans up.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Symbols;
using Common.ViewModels.Apps.TradeApp.Watchlist.AddSymbols;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.Groups
{
    public class AssetClassViewModel : ExpandableSymbolsGroupViewModelBase, IAssetClassViewModel
    {
        #region Fields

        /// <summary>
        /// A snapshot taken at construction, so later changes to either source collection are not
        /// seen.
        /// </summary>
        private readonly IDisposable[] _items;

        #endregion


        #region Constructors

        public AssetClassViewModel(IAssetClass assetClass, ICollection<IDisposable> defaultCategorySymbols,
            ICollection<IDisposable> symbolCategories,
            IMobileRelayCommandFactory mobileRelayCommandFactory)
            : base(mobileRelayCommandFactory)
        {
            // The default-category symbols come first and the category groups after them, in a
            // single array created by ConcatArrays.
            _items = defaultCategorySymbols.ConcatArrays(symbolCategories);
            Name = assetClass.Name;
        }

        #endregion


        #region Properties

        public override IEnumerable<object> Items
        {
            get { return _items; }
        }

        public override string Name { get; }

        #endregion


        #region Base Class Override Methods

        /// <summary>
        /// Every child is disposed first, and only then does the base class run its own cleanup.
        /// </summary>
        public override void Dispose()
        {
            _items.DisposeAll();

            base.Dispose();
        }

        #endregion
    }
}
