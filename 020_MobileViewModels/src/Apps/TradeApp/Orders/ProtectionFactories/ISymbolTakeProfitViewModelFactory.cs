/*
 * Declares the factory for a symbol's take-profit view model. Unlike the stop-loss factory, it
 * also takes a size context along with the symbol, trade side and entry price contexts.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories
{
    using Mobile.ViewModels.Controls.Base.TakeProfit;
    using Domain.Context;
    using EntryPrices;

    public interface ISymbolTakeProfitViewModelFactory
    {
        ISymbolTakeProfitViewModel Create(ISymbolContext symbolContext, IContext<Common.Domain.TradeSide> tradeSideContext, IEntryPriceContext entryPriceContext, ISizeContext sizeContext);
    }
}
