/*
 * Produces predefined size items for a symbol and reports whether item availability must be
 * calculated.
 */
using System.Collections.Generic;
using Common.Domain.Symbols;
namespace Mobile.ViewModels.Controls.SizeControl.PredefinedSizes
{
    public interface IPredefinedSizesFactory
    {
        IEnumerable<SizeControlItem> Create(ISymbol symbolModel);

        bool IsCalculationOfItemAvailabilityRequired();
    }
}
