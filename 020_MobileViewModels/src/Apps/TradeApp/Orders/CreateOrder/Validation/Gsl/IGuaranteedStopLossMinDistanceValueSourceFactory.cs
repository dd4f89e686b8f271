/*
 * Contract for building sources of the nullable minimum guaranteed stop loss distance. Market and
 * pending orders each get a plain variant and a spread-decorated variant. The market variants take
 * symbol and trade side contexts, and the pending variants also take the entry price context.
 */
using Common.Domain;
using Common.Domain.ValueSources;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl
{
	public interface IGuaranteedStopLossMinDistanceValueSourceFactory
	{
		IValueSourcePerDependency<decimal?> CreateSpreadDecoratedValueSourceForMarketOrder(
			ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext);

		IValueSourcePerDependency<decimal?> CreateValueSourceForMarketOrder(ISymbolContext symbolContext,
			IContext<TradeSide> tradeSideContext);

		IValueSourcePerDependency<decimal?> CreateSpreadDecoratedValueSourceForPendingOrder(ISymbolContext symbolContext,
			IContext<TradeSide> tradeSideContext, IEntryPriceContext entryPriceContext);

		IValueSourcePerDependency<decimal?> CreateValueSourceForPendingOrder(ISymbolContext symbolContext,
			IContext<TradeSide> tradeSideContext, IEntryPriceContext entryPriceContext);
	}
}
