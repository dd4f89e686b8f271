/*
 * Creates a size view model from size and symbol contexts.
 */
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Controls.SizeControl
{
    public interface ISizeViewModelFactory
    {
        ISizeViewModel Create(ISizeContext sizeContext, ISymbolContext symbolContext);
    }
}
