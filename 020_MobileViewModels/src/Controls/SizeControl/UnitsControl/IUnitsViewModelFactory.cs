/*
 * Creates a units view model from size and symbol contexts.
 */
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Controls.SizeControl.UnitsControl
{
    public interface IUnitsViewModelFactory
    {
        IUnitsViewModel Create(ISizeContext sizeContext, ISymbolContext symbolContext);
    }
}
