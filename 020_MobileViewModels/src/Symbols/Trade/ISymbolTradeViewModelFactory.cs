/*
 * Builds a trade view model from symbol and size contexts plus a method name string.
 */
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Symbols.Trade
{
    public interface ISymbolTradeViewModelFactory
    {
        ISymbolTradeViewModel Create(ISymbolContext symbolContext, ISizeContext sizeContext, string methodName);
    }
}
