/*
 * Creates take-profit minimum-distance value sources for market and pending orders, and shares the
 * injected distance calculation service between them. Each call returns a new instance owned by
 * the caller; the validator factory passes these calls to its validators as deferred factories.
 */
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit
{
    [Export(InstanceKind.PerDependency, typeof(ITakeProfitMinDistanceValueSourceFactory))]
    public class TakeProfitMinDistanceValueSourceFactory : ITakeProfitMinDistanceValueSourceFactory
    {
        readonly IDistanceCalculationService _distanceCalculationService;

        public TakeProfitMinDistanceValueSourceFactory(IDistanceCalculationService distanceCalculationService)
        {
            _distanceCalculationService = distanceCalculationService;
        }

        /// <summary>
        /// The market source depends only on quotes and the trade side.
        /// </summary>
        public IValueSourcePerDependency<decimal?> CreateValueSourceForMarketOrder(ISymbolContext symbolContext, IContext<Common.Domain.TradeSide> tradeSideContext)
        {
            return new TakeProfitMarketOrderMinDistanceValueSource(symbolContext, tradeSideContext, _distanceCalculationService);
        }

        /// <summary>
        /// The pending source also tracks the entry price context and measures from the entered
        /// price.
        /// </summary>
        public IValueSourcePerDependency<decimal?> CreateValueSourceForPendingOrder(ISymbolContext symbolContext, IContext<Common.Domain.TradeSide> tradeSideContext,
            IEntryPriceContext entryPriceContext)
        {
            return new TakeProfitPendingOrderMinDistanceValueSource(symbolContext, tradeSideContext, entryPriceContext, _distanceCalculationService);
        }
    }
}
