/*
 * Wraps one symbol category as an expandable node that holds the symbol models passed to it. The
 * node starts expanded or collapsed as the category says, and it disposes every symbol model when
 * it is disposed.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Symbols;
using Common.ViewModels.Apps.TradeApp.Watchlist.AddSymbols;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.Groups
{
    public class SymbolCategoryViewModel : ExpandableSymbolsGroupViewModelBase, ISymbolCategoryViewModel
    {
        #region Fields

        /// <summary>
        /// The caller's collection is kept as a reference, not copied, so items added to it later
        /// also appear here.
        /// </summary>
        private readonly ICollection<IDisposable> _items;

        #endregion


        #region Constructors

        public SymbolCategoryViewModel(ISymbolCategory symbolCategory, ICollection<IDisposable> symbolViewModels,
            IMobileRelayCommandFactory mobileRelayCommandFactory)
            : base(mobileRelayCommandFactory)
        {
            _items = symbolViewModels;
            // The starting expanded state comes from the category; afterwards it changes only
            // through the inherited expand logic.
            IsExpanded = symbolCategory.Expanded;
            Name = symbolCategory.Name;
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
        /// Every symbol model is disposed first, then the base class cleanup runs.
        /// </summary>
        public override void Dispose()
        {
            _items.DisposeAll();

            base.Dispose();
        }

        #endregion
    }
}
