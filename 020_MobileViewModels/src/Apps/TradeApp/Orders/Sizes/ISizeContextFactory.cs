/*
 * Declares a factory that builds a size context for one symbol.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders.Sizes
{
    using Domain.Context;
    using Common.Domain.Symbols;

    public interface ISizeContextFactory
    {
        ISizeContext Create(ISymbol symbolModel);
    }
}
