/*
 * Computes the minimum stop-loss distance for a market order as a negated pips value. It measures
 * the symbol's minimum stop-loss distance at the stop-loss base price for the current side. The
 * cached value is invalidated on quote changes and on trade-side changes, and both subscriptions
 * are removed on dispose.
 */
using Common.Domain.Extensions;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss
{
    public class StopLossMarketOrderMinDistanceValueSource : ValueSourcePerDependency<decimal?>
    {
        readonly IDistanceCalculationService _distanceCalculationService;
        readonly ISymbolContext _symbolContext;
        readonly IContext<Common.Domain.TradeSide> _tradeSideContext;

        public StopLossMarketOrderMinDistanceValueSource(ISymbolContext symbolContext, IContext<Common.Domain.TradeSide> tradeSideContext,
            IDistanceCalculationService distanceCalculationService)
        {
            _symbolContext = symbolContext;
            _tradeSideContext = tradeSideContext;
            _distanceCalculationService = distanceCalculationService;

            _symbolContext.QuotesChanged += Invalidate;
            _tradeSideContext.ValueChanged += Invalidate;
        }

        /// <summary>
        /// Adapts the quote event, which carries a quote type, to the parameterless Invalidate.
        /// </summary>
        void Invalidate(Common.Domain.Symbols.QuoteType _)
        {
            Invalidate();
        }

        protected override decimal? CalculateValue()
        {
            var distanceValue = _symbolContext.Value.MinStopLossDistance;
            var stopBasePrice = _symbolContext.Value.GetStopLossBasePrice(_tradeSideContext.Value);
            // Without a base price for the current side no minimum can be computed, so the result
            // is null.
            if (stopBasePrice == null)
                return null;

            // Negated so the minimum is expressed below zero. For example, a service result of 15
            // pips becomes -15, and a stop of -10 pips then fails the stop-loss check because -10
            // > -15.
            return -_distanceCalculationService.CalculationDistanceInPips(_symbolContext.Value.DistanceType, distanceValue, stopBasePrice.Value);
        }

        public override void Dispose()
        {
            _symbolContext.QuotesChanged -= Invalidate;
            _tradeSideContext.ValueChanged -= Invalidate;
            base.Dispose();
        }
    }
}
