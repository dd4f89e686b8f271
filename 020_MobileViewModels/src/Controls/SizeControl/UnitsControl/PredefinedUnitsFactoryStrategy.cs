/*
 * Supplies unit-size items. Each standard volume becomes an enabled item whose Size is built from
 * the volume and the symbol's lot size, the symbol's units constraints apply, and availability
 * checks are turned on.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.ViewModels.Orders.Volume;
using Mobile.ViewModels.Controls.SizeControl.PredefinedSizes;

namespace Mobile.ViewModels.Controls.SizeControl.UnitsControl
{
    public class PredefinedUnitsFactoryStrategy : IPredefinedSizeFactoryStrategy
    {
        public ISizeConstraints GetConstraints(ISymbol symbolModel)
        {
            return symbolModel.UnitsConstraints;
        }

        public IEnumerable<SizeControlItem> GetItems(ISymbol symbolModel)
        {
            // Select is lazy, so Create runs only when the items are enumerated.
            // PredefinedSizesFactory enumerates them once, with ToList.
            return PredefinedSizeValues.Standard.Volumes.Select(volume => Create(volume, symbolModel));
        }

        public SizeControlItem Create(decimal displayValue, ISymbol symbolModel)
        {
            var size = Size.FromVolume(displayValue, symbolModel.LotSize);

            return new SizeControlItem(displayValue, size, false);
        }

        public bool IsCalculationOfItemAvailabilityRequired()
        {
            return true;
        }
    }
}
