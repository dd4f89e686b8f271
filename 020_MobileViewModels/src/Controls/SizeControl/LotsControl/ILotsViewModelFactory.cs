/*
 * Creates a lots view model from size and symbol contexts.
 */
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Controls.SizeControl.LotsControl
{
    public interface ILotsViewModelFactory
    {
        ILotsViewModel Create(ISizeContext sizeContext, ISymbolContext symbolContext);
    }
}
