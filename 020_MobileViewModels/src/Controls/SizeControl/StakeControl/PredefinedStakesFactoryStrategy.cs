/*
 * Supplies stake-size items for the predefined sizes factory. Each standard stake value becomes an
 * enabled item built from that stake, the symbol's stake constraints apply, and availability
 * checks are turned on.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.ViewModels.Orders.Volume;
using Mobile.ViewModels.Controls.SizeControl.PredefinedSizes;

namespace Mobile.ViewModels.Controls.SizeControl.StakeControl
{
    public class PredefinedStakesFactoryStrategy : IPredefinedSizeFactoryStrategy
    {
        public ISizeConstraints GetConstraints(ISymbol symbolModel)
        {
            return symbolModel.StakeConstraints;
        }

        public IEnumerable<SizeControlItem> GetItems(ISymbol symbolModel)
        {
            return PredefinedSizeValues.GetStandardStakes().Select(value => Create(value, symbolModel));
        }

        public SizeControlItem Create(decimal displayValue, ISymbol symbolModel)
        {
            // symbolModel is not used here; a stake size depends only on the display value.
            var size = Size.FromStake(displayValue);

            return new SizeControlItem(displayValue, size, false);
        }

        public bool IsCalculationOfItemAvailabilityRequired()
        {
            return true;
        }
    }
}
