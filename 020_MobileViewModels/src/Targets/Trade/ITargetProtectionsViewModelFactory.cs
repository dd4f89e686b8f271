/*
 * Builds the protections view model from symbol, size and target contexts.
 */
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Targets.Trade
{
    public interface ITargetProtectionsViewModelFactory
    {
        ITargetProtectionsViewModel Create(ISymbolContext symbolContext, ISizeContext sizeContext, ITargetContext targetContext);
    }
}
