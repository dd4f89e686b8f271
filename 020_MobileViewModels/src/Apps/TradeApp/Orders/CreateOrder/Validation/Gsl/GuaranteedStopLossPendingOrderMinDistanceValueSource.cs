/*
 * Produces the minimum Gsl distance, in pips, for a pending order, measured from the order's entry
 * price rather than from live quotes. The entry price is shifted by the spread according to the
 * trade side. The Gsl distance is then converted to pips at that shifted price and negated. The
 * value is recomputed when quotes, the side, the entry price or the Gsl distance change. It is
 * null when the distance, the entry price or the shifted price is missing.
 */
using Common.Domain.Extensions;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.ValueSources;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.Providers.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl
{
    public class GuaranteedStopLossPendingOrderMinDistanceValueSource : ValueSourcePerDependency<decimal?>
    {
        private readonly ICurrentGslDistanceValueSourceWrapper _currentGslDistanceValueSourceWrapper;
        private readonly IDistanceCalculationService _distanceCalculationService;
        private readonly IEntryPriceContext _entryPriceContext;
        private readonly ISymbolContext _symbolContext;
        private readonly IContext<Common.Domain.TradeSide> _tradeSideContext;

        public GuaranteedStopLossPendingOrderMinDistanceValueSource(ISymbolContext symbolContext,
                                                                    IContext<Common.Domain.TradeSide> tradeSideContext,
                                                                    IEntryPriceContext entryPriceContext,
                                                                    ICurrentGslDistanceValueSourceWrapperFactory currentGslDistanceValueSourceWrapperFactory,
                                                                    IDistanceCalculationService distanceCalculationService)
        {
            _symbolContext = symbolContext;
            _tradeSideContext = tradeSideContext;
            _entryPriceContext = entryPriceContext;
            _distanceCalculationService = distanceCalculationService;
            _currentGslDistanceValueSourceWrapper = currentGslDistanceValueSourceWrapperFactory.Create(symbolContext);

            // Quote changes still invalidate the value, since the spread and the distance
            // conversion can both change with the market.
            _symbolContext.QuotesChanged += Invalidate;
            _tradeSideContext.ValueChanged += Invalidate;
            _entryPriceContext.ValueChanged += Invalidate;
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

            // The entry-price context holds an optional price. An order without an entry price has
            // no minimum distance yet.
            var entryPrice = _entryPriceContext.Value.Value;
            if (entryPrice is null)
            {
                return default;
            }

            var spread = _symbolContext.Value.Spread;
            // A Buy shifts the entry down by the spread and a Sell shifts it up. With a spread of
            // 2, a Buy applies AddPips(-2) and a Sell applies AddPips(2).
            var indent = _tradeSideContext.Value == Common.Domain.TradeSide.Buy
                             ? -spread
                             : spread;
            // The shift can leave no quote, in which case the method falls through to null instead
            // of converting.
            var basePrice = entryPrice.Value.ToQuote(_symbolContext.Value.DigitsInfo)
                                      .AddPips(indent);
            if (basePrice is not null)
            {
                // Negated like the other minimum-distance sources. A distance of 12 pips at the
                // shifted price returns -12.
                return -_distanceCalculationService.CalculationDistanceInPips(_symbolContext.Value.DistanceType,
                                                                              distance.Value,
                                                                              basePrice.Value);
            }

            return default;
        }

        public override void Dispose()
        {
            _symbolContext.QuotesChanged -= Invalidate;
            _tradeSideContext.ValueChanged -= Invalidate;
            _entryPriceContext.ValueChanged -= Invalidate;
            _currentGslDistanceValueSourceWrapper.Invalidated -= Invalidate;
            _currentGslDistanceValueSourceWrapper.Dispose();
            base.Dispose();
        }
    }
}
