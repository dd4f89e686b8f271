/*
 * Contract for building take profit validators. Market order validators need symbol and trade side
 * contexts, and pending order validators also take the entry price context.
 */
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Common.Domain;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit
{
    public interface ISymbolTakeProfitViewModelValidatorFactory
    {
        ISymbolTakeProfitViewModelValidator CreateValidatorForMarketOrder(ISymbolContext symbolContext, 
			IContext<TradeSide> tradeSideContext);

        ISymbolTakeProfitViewModelValidator CreateValidatorForPendingOrder(
			ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext, IEntryPriceContext entryPriceContext);
    }
}
