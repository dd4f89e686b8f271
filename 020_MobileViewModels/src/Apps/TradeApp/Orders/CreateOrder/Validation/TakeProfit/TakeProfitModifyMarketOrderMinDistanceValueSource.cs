/*
 * Computes the minimum take-profit pips for modifying an open position, reading the side and entry
 * price from the position. It adds the symbol minimum, measured at the take-profit base price, to
 * the current pips distance between that base price and the entry. Unlike the stop-loss version,
 * the minimum is not negated. Quote changes and position changes invalidate the cached value.
 */
using Common.Domain.Extensions;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit
{
    public class TakeProfitModifyMarketOrderMinDistanceValueSource : ValueSourcePerDependency<decimal?>
    {
        readonly IDistanceCalculationService _distanceCalculationService;
        readonly IPositionContext _positionContext;
        readonly ISymbolContext _symbolContext;

        public TakeProfitModifyMarketOrderMinDistanceValueSource(ISymbolContext symbolContext, IPositionContext positionContext,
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
            var distanceValue = symbol.MinTakeProfitDistance;

            // The side comes from the position itself, so no trade-side context is involved here.
            var tradeSide = _positionContext.Value.TradeSide;
            var takeBasePrice = symbol.GetTakeProfitBasePrice(tradeSide);
            // A null base price for the position's side gives a null minimum.
            if (takeBasePrice == null)
                return null;

            var distanceInPips = _distanceCalculationService.CalculationDistanceInPips(symbol.DistanceType, distanceValue, takeBasePrice.Value);
            var entryPriceQuote = _positionContext.Value.EntryPrice.ToQuote(symbol.DigitsInfo);
            var currentDistanceInPips = (takeBasePrice.Value - entryPriceQuote).ToPips();
            // A sell flips the sign, so a base below entry counts the same as a base above entry
            // on a buy.
            var sourceValue = tradeSide == Common.Domain.TradeSide.Sell ? -currentDistanceInPips : currentDistanceInPips;
            // Example: on a buy, a service result of 10 plus a base price 4 pips above entry gives
            // 14. On a sell, a base 4 pips below entry gives -4, which is flipped to 4, so the
            // result is also 14.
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
