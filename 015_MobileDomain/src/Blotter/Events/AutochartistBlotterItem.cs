/*
 * Immutable blotter entry pairing an Autochartist payload with the symbol it concerns; the base
 * class holds the id, time and analytic type.
 */
using System;
using Common.Domain.Symbols;
using Mobile.Domain.Autochartist;

namespace Mobile.Domain.Blotter.Events
{
    public class AutochartistBlotterItem : BlotterItemBase, IAutochartistBlotterItem
    {
        /// <summary>
        /// Static so callers can read this item's type without an instance; the constructor
        /// forwards it to the base.
        /// </summary>
        public static readonly BlotterItemType BlotterItemType = Events.BlotterItemType.Autochartist;

        public AutochartistBlotterItem(
            long dynamicAndNotUniqueId,
            DateTime utcItemTime,
            string analyticItemType,
            ISymbol symbolModel,
            IAutochartist autochartist
        )
            : base(dynamicAndNotUniqueId, BlotterItemType, utcItemTime, analyticItemType)
        {
            Autochartist = autochartist;
            SymbolModel = symbolModel;
        }

        public IAutochartist Autochartist { get; }
        public ISymbol SymbolModel { get; }
    }
}
