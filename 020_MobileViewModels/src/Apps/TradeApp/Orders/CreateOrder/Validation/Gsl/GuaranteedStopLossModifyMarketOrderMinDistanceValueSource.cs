/*
 * Produces the minimum Gsl distance, in pips, for changing the stop loss of an open position. The
 * trade side and entry price come from the position context rather than from order inputs. The Gsl
 * distance, converted at the side's current stop-loss base price, is offset by how far that price
 * has moved from the position's entry. The value is recomputed on quote, position or Gsl distance
 * changes. It is null when either the distance or the base price is missing.
 */
using Common.Domain.Extensions;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.ValueSources;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.Providers.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl
{
    public class GuaranteedStopLossModifyMarketOrderMinDistanceValueSource : ValueSourcePerDependency<decimal?>
    {
        private readonly ICurrentGslDistanceValueSourceWrapper _currentGslDistanceValueSourceWrapper;
        private readonly IDistanceCalculationService _distanceCalculationService;
        private readonly IPositionContext _positionContext;
        private readonly ISymbolContext _symbolContext;

        public GuaranteedStopLossModifyMarketOrderMinDistanceValueSource(ISymbolContext symbolContext,
                                                                         IPositionContext positionContext,
                                                                         IDistanceCalculationService distanceCalculationService,
                                                                         ICurrentGslDistanceValueSourceWrapperFactory currentGslDistanceValueSourceWrapperFactory)
        {
            _symbolContext = symbolContext;
            _positionContext = positionContext;
            _distanceCalculationService = distanceCalculationService;
            // This instance owns the wrapper it creates and releases it in Dispose.
            _currentGslDistanceValueSourceWrapper = currentGslDistanceValueSourceWrapperFactory.Create(symbolContext);

            _symbolContext.QuotesChanged += Invalidate;
            _positionContext.ValueChanged += Invalidate;
            _currentGslDistanceValueSourceWrapper.Invalidated += Invalidate;
        }

        private void Invalidate(QuoteType _)
        {
            Invalidate();
        }

        protected override decimal? CalculateValue()
        {
            var distance = _currentGslDistanceValueSourceWrapper.Value;
            if (!distance.HasValue)
            {
                return default;
            }

            // The side comes from the open position, so the calculation follows the position even
            // if other order inputs change.
            var side = _positionContext.Value.TradeSide;
            var symbol = _symbolContext.Value;
            var basePrice = symbol.GetStopLossBasePrice(side);
            if (basePrice is null)
            {
                return default;
            }

            var distanceInPips = _distanceCalculationService.CalculationDistanceInPips(symbol.DistanceType,
                                                                                       distance.Value,
                                                                                       basePrice.Value);
            // The entry price is converted into a quote with the symbol's digit settings so it can
            // be subtracted from the base quote.
            var entryPrice = _positionContext.Value.EntryPrice.ToQuote(symbol.DigitsInfo);
            var currentPriceIndent = (basePrice.Value - entryPrice).ToPips();
            // For a Sell the price difference is negated, so a move in the position's favour
            // counts the same way for both sides.
            var currentPriceIndentInPips = side == Common.Domain.TradeSide.Sell
                                               ? -currentPriceIndent
                                               : currentPriceIndent;
            // Example: the Gsl distance converts to 20 pips. For a Buy whose base price is 5 pips
            // above entry, the result is -20 + 5 = -15. For a Sell with the base 5 pips above
            // entry, it is -20 - 5 = -25.
            return -distanceInPips + currentPriceIndentInPips;
        }

        public override void Dispose()
        {
            _symbolContext.QuotesChanged -= Invalidate;
            _positionContext.ValueChanged -= Invalidate;
            _currentGslDistanceValueSourceWrapper.Invalidated -= Invalidate;
            _currentGslDistanceValueSourceWrapper.Dispose();
            base.Dispose();
        }
    }
}
