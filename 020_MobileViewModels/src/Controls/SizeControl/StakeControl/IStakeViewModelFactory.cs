/*
 * Creates a stake view model from size and symbol contexts.
 */
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Controls.SizeControl.StakeControl
{
    public interface IStakeViewModelFactory
    {
        IStakeViewModel Create(ISizeContext sizeContext, ISymbolContext symbolContext);
    }
}
