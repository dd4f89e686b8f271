/*
 * Creates a stop-loss validator for position edits from symbol, position and trade-side contexts.
 */
using Common.Domain;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Controls.Protections
{
    public interface IModifyPositionStopLossViewModelValidatorFactory
    {
        IModifyPositionStopLossViewModelValidator Create(ISymbolContext symbolContext, IPositionContext positionContext, IContext<TradeSide> tradeSideContext);
    }
}
