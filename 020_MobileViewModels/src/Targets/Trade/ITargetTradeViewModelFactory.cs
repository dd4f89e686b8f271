/*
 * Builds a target trade view model from symbol and target contexts, a trade listener, a tap trade
 * mode and a method name.
 */
using Mobile.Domain.Context;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Targets.Trade
{
    public interface ITargetTradeViewModelFactory
    {
        ITargetTradeViewModel Create(ISymbolContext symbolContext, ITargetContext targetContext, ITargetTradeListener targetTradeListener, TapTradeMode tradeMode, string methodName);
    }
}
