/*
 * Contract for building sources of the nullable minimum stop loss distance. Market orders get a
 * plain variant and a spread-decorated variant built from symbol and trade side contexts. Pending
 * orders get only a plain variant, which also takes the entry price context.
 */
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Common.Domain;
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss
{
    public interface IStopLossMinDistanceValueSourceFactory
    {
        IValueSourcePerDependency<decimal?> CreateSpreadDecoratedValueSourceForMarketOrder(
			ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext);

	    IValueSourcePerDependency<decimal?> CreateValueSourceForMarketOrder(ISymbolContext symbolContext, 
            IContext<TradeSide> tradeSideContext);

        IValueSourcePerDependency<decimal?> CreateValueSourceForPendingOrder(ISymbolContext symbolContext,
            IContext<TradeSide> tradeSideContext, IEntryPriceContext entryPriceContext);
    }
}
