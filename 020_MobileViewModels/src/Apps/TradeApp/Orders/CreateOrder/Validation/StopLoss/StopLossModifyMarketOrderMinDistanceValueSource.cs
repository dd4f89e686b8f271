/*
 * Computes the minimum stop-loss pips for modifying an open position, taking the side and entry
 * price from the position rather than from a trade-side context. It adds the negated symbol
 * minimum, measured at the stop-loss base price, to the current pips distance between that base
 * price and the position's entry. Quote changes and position changes invalidate the cached value.
 */
using Common.Domain.Extensions;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss
{
    public class StopLossModifyMarketOrderMinDistanceValueSource : ValueSourcePerDependency<decimal?>
    {
        readonly IDistanceCalculationService _distanceCalculationService;
        readonly IPositionContext _positionContext;
        readonly ISymbolContext _symbolContext;

        public StopLossModifyMarketOrderMinDistanceValueSource(ISymbolContext symbolContext, IPositionContext positionContext,
            IDistanceCalculationService distanceCalculationService)
        {
            _symbolContext = symbolContext;
            _positionContext = positionContext;
            _distanceCalculationService = distanceCalculationService;

            _symbolContext.QuotesChanged += Invalidate;
            _positionContext.ValueChanged += Invalidate;
        }

        void Invalidate(Common.Domain.Symbols.QuoteType _)
        {
            Invalidate();
        }

        protected override decimal? CalculateValue()
        {
            var symbol = _symbolContext.Value;
            var distanceValue = symbol.MinStopLossDistance;

            // The side comes from the open position, so the position context is the only side
            // input this source listens to.
            var tradeSide = _positionContext.Value.TradeSide;
            var takeBasePrice = symbol.GetStopLossBasePrice(tradeSide);
            // A null base price for the position's side leaves the result null.
            if (takeBasePrice == null)
                return null;

            var distanceInPips = -_distanceCalculationService.CalculationDistanceInPips(symbol.DistanceType, distanceValue, takeBasePrice.Value);
            // The entry price is converted to a quote using the symbol's digits, so it can be
            // subtracted from the base quote.
            var entryPriceQuote = _positionContext.Value.EntryPrice.ToQuote(symbol.DigitsInfo);
            var currentDistanceInPips = (takeBasePrice.Value - entryPriceQuote).ToPips();
            // A sell flips the sign, so the offset reads the same way for both sides.
            var sourceValue = tradeSide == Common.Domain.TradeSide.Sell ? -currentDistanceInPips : currentDistanceInPips;
            // Example: on a buy, a service result of 10 gives -10, and a base price 4 pips above
            // entry adds 4, so the result is -6. On a sell, a base 4 pips below entry gives -4,
            // which is flipped to 4, so the result is also -6.
            return distanceInPips + sourceValue;
        }

        public override void Dispose()
        {
            _symbolContext.QuotesChanged -= Invalidate;
            _positionContext.ValueChanged -= Invalidate;
            base.Dispose();
        }
    }
}
