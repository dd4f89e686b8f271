/*
 * Produces the ordinary minimum stop-loss distance, in pips, for a pending order. It uses the
 * symbol's own MinStopLossDistance and measures it from the order's entry price shifted by the
 * spread according to side. The value is recomputed on quote, trade-side or entry-price changes.
 * It is null until an entry price exists or when the shifted price is missing. Unlike the Gsl
 * sources it needs no wrapper, so Dispose only unsubscribes.
 */
using Common.Domain;
using Common.Domain.Extensions;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.ValueSources;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss
{
    public class StopLossPendingOrderMinDistanceValueSource : ValueSourcePerDependency<decimal?>
    {
        private readonly IDistanceCalculationService _distanceCalculationService;
        private readonly IEntryPriceContext _entryPriceContext;
        private readonly ISymbolContext _symbolContext;
        private readonly IContext<TradeSide> _tradeSideContext;

        public StopLossPendingOrderMinDistanceValueSource(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext,
            IEntryPriceContext entryPriceContext, IDistanceCalculationService distanceCalculationService)
        {
            _symbolContext = symbolContext;
            _tradeSideContext = tradeSideContext;
            _entryPriceContext = entryPriceContext;
            _distanceCalculationService = distanceCalculationService;

            _symbolContext.QuotesChanged += Invalidate;
            _tradeSideContext.ValueChanged += Invalidate;
            _entryPriceContext.ValueChanged += Invalidate;
        }

        protected override decimal? CalculateValue()
        {
            // The distance is read from the symbol on each calculation, so a change to the
            // symbol's minimum shows up at the next recalculation.
            var distance = _symbolContext.Value.MinStopLossDistance;
            var entryPrice = _entryPriceContext.Value.Value;
            if (entryPrice is null)
            {
                return default;
            }

            var spread = _symbolContext.Value.Spread;
            // Same spread rule as the Gsl pending source. With a spread of 3, a Buy entry moves 3
            // pips down and a Sell entry moves 3 pips up.
            var indent = _tradeSideContext.Value == TradeSide.Buy
                             ? -spread
                             : spread;
            var basePrice = entryPrice.Value.ToQuote(_symbolContext.Value.DigitsInfo)
                                      .AddPips(indent);
            if (basePrice is null)
            {
                return default;
            }

            var distanceInPips = _distanceCalculationService.CalculationDistanceInPips(_symbolContext.Value.DistanceType,
                                                                                       distance,
                                                                                       basePrice.Value);
            // Reported as a negative pips value. A minimum that converts to 8 pips at the shifted
            // price returns -8.
            return -distanceInPips;
        }

        private void Invalidate(QuoteType _)
        {
            Invalidate();
        }

        public override void Dispose()
        {
            // Detaches all three handlers so the contexts no longer reference this instance.
            _symbolContext.QuotesChanged -= Invalidate;
            _tradeSideContext.ValueChanged -= Invalidate;
            _entryPriceContext.ValueChanged -= Invalidate;
            base.Dispose();
        }
    }
}
