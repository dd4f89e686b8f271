/*
 * Per-symbol strategy for predefined sizes: constraints, an item list, a single item from a
 * display value, and whether item availability must be calculated.
 */
using System.Collections.Generic;

using Common.Domain.Symbols;

namespace Mobile.ViewModels.Controls.SizeControl.PredefinedSizes
{
    public interface IPredefinedSizeFactoryStrategy
    {
        ISizeConstraints GetConstraints(ISymbol symbolModel);

        IEnumerable<SizeControlItem> GetItems(ISymbol symbolModel);

        SizeControlItem Create(decimal displayValue, ISymbol symbolModel);

        bool IsCalculationOfItemAvailabilityRequired();
    }
}
