/*
 * Contract for building stop loss validators. Market order validators need symbol and trade side
 * contexts, and new pending order validators also take the entry price context.
 */
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Common.Domain;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss
{
    public interface ISymbolStopLossViewModelValidatorFactory
    {
        ISymbolStopLossViewModelValidator CreateMarketOrderValidator(
			ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext);

        ISymbolStopLossViewModelValidator CreateNewPendingOrderValidator(
			ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext, IEntryPriceContext entryPriceContext);
    }
}
