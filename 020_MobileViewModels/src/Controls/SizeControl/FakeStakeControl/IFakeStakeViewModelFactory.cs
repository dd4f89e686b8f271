/*
 * Creates the fake stake view model from size and symbol contexts.
 */
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Controls.SizeControl.FakeStakeControl
{
    public interface IFakeStakeViewModelFactory
    {
        IFakeStakeViewModel Create(ISizeContext sizeContext, ISymbolContext symbolContext);
    }
}
