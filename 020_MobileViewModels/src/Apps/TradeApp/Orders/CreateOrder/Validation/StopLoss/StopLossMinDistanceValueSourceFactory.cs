/*
 * Creates the stop-loss minimum-distance value sources for market and pending orders, and passes
 * each one the injected distance calculation service. Every call builds a new instance that the
 * caller must dispose.
 */
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss
{
    [Export(InstanceKind.PerDependency, typeof(IStopLossMinDistanceValueSourceFactory))]
    public class StopLossMinDistanceValueSourceFactory : IStopLossMinDistanceValueSourceFactory
    {
        readonly IDistanceCalculationService _distanceCalculationService;

        public StopLossMinDistanceValueSourceFactory(IDistanceCalculationService distanceCalculationService)
        {
            _distanceCalculationService = distanceCalculationService;
        }

        /// <summary>
        /// Builds the plain market source and wraps it so the spread is subtracted. The decorator
        /// takes ownership of the inner source and disposes it with itself, so callers dispose only
        /// the returned object.
        /// </summary>
        public IValueSourcePerDependency<decimal?> CreateSpreadDecoratedValueSourceForMarketOrder(ISymbolContext symbolContext, IContext<Common.Domain.TradeSide> tradeSideContext)
        {
            var internalValueSource = CreateValueSourceForMarketOrder(symbolContext, tradeSideContext);
            return new SpreadStopLossValueSourceDecorator(symbolContext, internalValueSource);
        }

        public IValueSourcePerDependency<decimal?> CreateValueSourceForMarketOrder(ISymbolContext symbolContext, IContext<Common.Domain.TradeSide> tradeSideContext)
        {
            return new StopLossMarketOrderMinDistanceValueSource(symbolContext, tradeSideContext, _distanceCalculationService);
        }

        public IValueSourcePerDependency<decimal?> CreateValueSourceForPendingOrder(ISymbolContext symbolContext, IContext<Common.Domain.TradeSide> tradeSideContext,
            IEntryPriceContext entryPriceContext)
        {
            // Unlike the market case, the pending source also receives the entry price context.
            return new StopLossPendingOrderMinDistanceValueSource(symbolContext, tradeSideContext, entryPriceContext, _distanceCalculationService);
        }
    }
}
