/*
 * Creates take profit, guaranteed stop loss and stop loss value sources. All three take the same
 * inputs: a symbol context, a trade side context and a target context.
 */
using Mobile.Domain.Context;
using Common.Domain;

namespace Mobile.ViewModels.Targets.Trade
{
    public interface ITargetProtectionValueSourceFactory
    {
        ITakeProfitValueSource CreateTakeProfit(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext, ITargetContext targetContext);

        /// <summary>
        /// The guaranteed variant has its own value source type, separate from the plain stop loss.
        /// </summary>
        IGuaranteedStopLossValueSource CreateGuaranteedStopLoss(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext, ITargetContext targetContext);

        IStopLossValueSource CreateStopLoss(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext, ITargetContext targetContext);
    }
}
