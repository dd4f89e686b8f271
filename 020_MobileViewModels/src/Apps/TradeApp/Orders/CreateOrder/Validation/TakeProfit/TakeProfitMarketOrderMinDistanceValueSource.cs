/*
 * Computes the minimum take-profit distance for a market order in pips. It measures the symbol's
 * minimum take-profit distance at the take-profit base price for the current side. Unlike the
 * stop-loss counterpart, the result is not negated, so a service result of 12 stays 12. Quote
 * changes and trade-side changes invalidate the cached value.
 */
using Common.Domain.Extensions;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit
{
    public class TakeProfitMarketOrderMinDistanceValueSource : ValueSourcePerDependency<decimal?>
    {
        readonly IDistanceCalculationService _distanceCalculationService;
        readonly ISymbolContext _symbolContext;
        readonly IContext<Common.Domain.TradeSide> _tradeSideContext;

        public TakeProfitMarketOrderMinDistanceValueSource(ISymbolContext symbolContext, IContext<Common.Domain.TradeSide> tradeSideContext,
            IDistanceCalculationService distanceCalculationService)
        {
            _symbolContext = symbolContext;
            _tradeSideContext = tradeSideContext;
            _distanceCalculationService = distanceCalculationService;

            _symbolContext.QuotesChanged += Invalidate;
            _tradeSideContext.ValueChanged += Invalidate;
        }

        /// <summary>
        /// Bridges the quote event, which carries a quote type, to the parameterless Invalidate.
        /// </summary>
        void Invalidate(Common.Domain.Symbols.QuoteType _)
        {
            Invalidate();
        }

        protected override decimal? CalculateValue()
        {
            var symbol = _symbolContext.Value;
            var distanceValue = symbol.MinTakeProfitDistance;

            var takeBasePrice = symbol.GetTakeProfitBasePrice(_tradeSideContext.Value);
            // Without a base price for the side the minimum is unknown, so null is returned, which
            // the take-profit check treats as no error.
            if (takeBasePrice == null)
                return null;

            return _distanceCalculationService.CalculationDistanceInPips(symbol.DistanceType, distanceValue, takeBasePrice.Value);
        }

        /// <summary>
        /// Removes both subscriptions that were added in the constructor.
        /// </summary>
        public override void Dispose()
        {
            _symbolContext.QuotesChanged -= Invalidate;
            _tradeSideContext.ValueChanged -= Invalidate;
            base.Dispose();
        }
    }
}
