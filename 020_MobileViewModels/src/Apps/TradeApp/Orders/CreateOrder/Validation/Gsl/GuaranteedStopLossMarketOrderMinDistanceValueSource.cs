/*
 * Produces the minimum Gsl distance, in pips, for a new market order, recomputed whenever quotes,
 * the trade side or the Gsl distance change. It reads the current Gsl distance from a per-symbol
 * wrapper and picks the side-specific stop-loss base price from the symbol. It then converts the
 * distance to pips at that price and returns the result negated. The value is null whenever the
 * distance or the base price is unavailable. The source owns its wrapper and disposes it along
 * with its subscriptions.
 */
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.ValueSources;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.Providers.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl
{
    public class GuaranteedStopLossMarketOrderMinDistanceValueSource : ValueSourcePerDependency<decimal?>
    {
        private readonly ICurrentGslDistanceValueSourceWrapper _currentGslDistanceValueSourceWrapper;
        private readonly IDistanceCalculationService _distanceCalculationService;
        private readonly ISymbolContext _symbolContext;
        private readonly IContext<Common.Domain.TradeSide> _tradeSideContext;

        public GuaranteedStopLossMarketOrderMinDistanceValueSource(ISymbolContext symbolContext,
                                                                   IContext<Common.Domain.TradeSide> tradeSideContext,
                                                                   ICurrentGslDistanceValueSourceWrapperFactory currentGslDistanceValueSourceWrapperFactory,
                                                                   IDistanceCalculationService distanceCalculationService)
        {
            _symbolContext = symbolContext;
            _tradeSideContext = tradeSideContext;
            _distanceCalculationService = distanceCalculationService;
            // The wrapper is created for this symbol context alone, and this instance is
            // responsible for disposing it.
            _currentGslDistanceValueSourceWrapper = currentGslDistanceValueSourceWrapperFactory.Create(symbolContext);

            // Quote, side and wrapper changes all mark the value stale so that CalculateValue runs
            // again. The QuoteType adapter exists only to match the quote event's signature.
            _symbolContext.QuotesChanged += Invalidate;
            _tradeSideContext.ValueChanged += Invalidate;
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

            var side = _tradeSideContext.Value;
            var symbol = _symbolContext.Value;
            // Buy and Sell take different base prices from the symbol. A missing quote yields null
            // rather than a zero distance.
            var basePrice = symbol.GetStopLossBasePrice(side);
            if (basePrice is null)
            {
                return default;
            }

            var distanceInPips = _distanceCalculationService.CalculationDistanceInPips(symbol.DistanceType,
                                                                                       distance.Value,
                                                                                       basePrice.Value);
            // The limit is reported as a negative pips value. For example, a Gsl distance that
            // converts to 15 pips returns -15.
            return -distanceInPips;
        }

        public override void Dispose()
        {
            // Unsubscribes before disposing the wrapper, so the wrapper's Invalidated event cannot
            // call back into a source that is being torn down.
            _symbolContext.QuotesChanged -= Invalidate;
            _tradeSideContext.ValueChanged -= Invalidate;
            _currentGslDistanceValueSourceWrapper.Invalidated -= Invalidate;
            _currentGslDistanceValueSourceWrapper.Dispose();
            base.Dispose();
        }
    }
}
