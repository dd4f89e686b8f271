/*
 * Supplies the lot-based choices for a predefined sizes list: each standard volume is converted
 * into a lot quantity for the symbol and wrapped as a SizeControlItem.
 */
using System.Collections.Generic;
using Common.Domain.Extensions;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.ViewModels.Orders.Volume;
using Mobile.ViewModels.Controls.SizeControl.PredefinedSizes;

namespace Mobile.ViewModels.Controls.SizeControl.LotsControl
{
    public class PredefinedLotsFactoryStrategy : IPredefinedSizeFactoryStrategy
    {
        public ISizeConstraints GetConstraints(ISymbol symbolModel) => symbolModel.LotsConstraints;

        /// <summary>
        /// Lazily yields one item per standard volume, so each enumeration recomputes the
        /// quantities.
        /// </summary>
        public IEnumerable<SizeControlItem> GetItems(ISymbol symbolModel)
        {
            foreach (var volume in PredefinedSizeValues.Standard.Volumes)
            {
                var quantity = volume.ToQuantity(symbolModel);
                yield return Create(quantity, symbolModel);
            }
        }
    
        /// <summary>
        /// The display value is the quantity itself; the size is built from it and the symbol's
        /// LotSize.
        /// </summary>
        public SizeControlItem Create(decimal displayValue, ISymbol symbolModel)
        {
            var size = Size.FromQuantity(displayValue, symbolModel.LotSize);
            return new SizeControlItem(displayValue, size, false);
        }
        
        /// <summary>
        /// Always returns true for lot items.
        /// </summary>
        public bool IsCalculationOfItemAvailabilityRequired() => 
            true;
    }
}
