/*
 * Contract for building sources of the nullable minimum take profit distance. Market orders use
 * symbol and trade side contexts, and pending orders add the entry price context. Neither order
 * type has a spread-decorated variant here.
 */
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Common.Domain;
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit
{
    public interface ITakeProfitMinDistanceValueSourceFactory
    {
        IValueSourcePerDependency<decimal?> CreateValueSourceForMarketOrder(
			ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext);

        IValueSourcePerDependency<decimal?> CreateValueSourceForPendingOrder(ISymbolContext symbolContext,
            IContext<TradeSide> tradeSideContext, IEntryPriceContext entryPriceContext);
    }
}
