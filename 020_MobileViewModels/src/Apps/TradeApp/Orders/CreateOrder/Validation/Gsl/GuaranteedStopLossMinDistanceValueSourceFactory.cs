/*
 * Creates the minimum Gsl distance value sources for market orders and pending orders, in a plain
 * form or wrapped in a spread decorator. It passes the same wrapper factory and distance service
 * to every source it builds. Each call returns a new instance tied to the given symbol and
 * trade-side contexts, plus the entry-price context for pending orders. Each returned source
 * subscribes to those contexts, so the caller must dispose it. A decorated source wraps a freshly
 * built plain one, so it is never shared with another caller.
 */
using Common.Domain;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl
{
    /// <summary>
    /// Registered per dependency, so each consumer gets its own factory. The factory itself keeps
    /// no per-order state.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IGuaranteedStopLossMinDistanceValueSourceFactory))]
    public class GuaranteedStopLossMinDistanceValueSourceFactory : IGuaranteedStopLossMinDistanceValueSourceFactory
    {
        private readonly ICurrentGslDistanceValueSourceWrapperFactory _currentGslDistanceValueSourceWrapperFactory;
        private readonly IDistanceCalculationService _distanceCalculationService;

        public GuaranteedStopLossMinDistanceValueSourceFactory(
            ICurrentGslDistanceValueSourceWrapperFactory currentGslDistanceValueSourceWrapperFactory,
            IDistanceCalculationService distanceCalculationService)
        {
            _currentGslDistanceValueSourceWrapperFactory = currentGslDistanceValueSourceWrapperFactory;
            _distanceCalculationService = distanceCalculationService;
        }

        public IValueSourcePerDependency<decimal?> CreateSpreadDecoratedValueSourceForMarketOrder(ISymbolContext symbolContext,
                                                                                                  IContext<TradeSide> tradeSideContext)
        {
            var valueSource = CreateValueSourceForMarketOrder(symbolContext, tradeSideContext);
            // The decorator receives the symbol context so it can adjust the inner market-order
            // value by the symbol's spread. The inner source is created only for this decorator.
            return new SpreadStopLossValueSourceDecorator(symbolContext, valueSource);
        }

        public IValueSourcePerDependency<decimal?> CreateValueSourceForMarketOrder(ISymbolContext symbolContext,
                                                                                   IContext<TradeSide> tradeSideContext)
        {
            // A market order has no entry price of its own, so only the symbol and trade-side
            // contexts drive the result.
            return new GuaranteedStopLossMarketOrderMinDistanceValueSource(symbolContext,
                                                                           tradeSideContext,
                                                                           _currentGslDistanceValueSourceWrapperFactory,
                                                                           _distanceCalculationService);
        }

        public IValueSourcePerDependency<decimal?> CreateSpreadDecoratedValueSourceForPendingOrder(ISymbolContext symbolContext,
                                                                                                   IContext<TradeSide> tradeSideContext,
                                                                                                   IEntryPriceContext entryPriceContext)
        {
            var valueSource = CreateValueSourceForPendingOrder(symbolContext, tradeSideContext, entryPriceContext);
            // Mirrors the market-order case, decorating a newly built pending-order source with
            // the symbol's spread.
            return new SpreadStopLossValueSourceDecorator(symbolContext, valueSource);
        }

        public IValueSourcePerDependency<decimal?> CreateValueSourceForPendingOrder(ISymbolContext symbolContext,
                                                                                    IContext<TradeSide> tradeSideContext,
                                                                                    IEntryPriceContext entryPriceContext)
        {
            // A pending order also needs the entry-price context, because its base price comes
            // from the entry price rather than from live quotes.
            return new GuaranteedStopLossPendingOrderMinDistanceValueSource(symbolContext,
                                                                            tradeSideContext,
                                                                            entryPriceContext,
                                                                            _currentGslDistanceValueSourceWrapperFactory,
                                                                            _distanceCalculationService);
        }
    }
}
