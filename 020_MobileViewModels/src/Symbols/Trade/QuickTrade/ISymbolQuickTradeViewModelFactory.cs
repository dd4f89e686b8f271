/*
 * Builds a quick trade view model from symbol and size contexts and a method name.
 */
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Symbols.Trade.QuickTrade
{
    public interface ISymbolQuickTradeViewModelFactory
    {
        ISymbolQuickTradeViewModel Create(ISymbolContext symbolContext, ISizeContext sizeContext, string methodName);
    }
}
