/*
 * Computes a guaranteed stop loss price limit for a market order. It passes the minimum distance,
 * the trade side, the symbol's digits and the symbol's stop loss base price for that side to
 * PriceCalculationService. It owns a distance value source built on the same contexts, and every
 * event it listens to just calls Invalidate.
 */
using Common.Domain;
using Common.Domain.Protection;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Controls.Protections.PriceLimitValueSource
{
    public class GuaranteedStopLossMarketOrderPriceLimitValueSource : ValueSourcePerDependency<decimal>, IPriceLimitValueSource
    {
        /// <summary>
        /// This source is created in the constructor from the symbol and trade side contexts and is
        /// disposed in Dispose, so this class owns it.
        /// </summary>
        private readonly IValueSourcePerDependency<decimal?> _priceDistanceValueSource;
        private readonly ISymbolContext _symbolContext;
        private readonly IContext<TradeSide> _tradeSideContext;

        /// <summary>
        /// The limit is recalculated when the minimum distance, the symbol, its quotes or the trade
        /// side change.
        /// </summary>
        public GuaranteedStopLossMarketOrderPriceLimitValueSource(
            IGuaranteedStopLossMinDistanceValueSourceFactory guaranteedStopLossMinDistanceValueSourceFactory,
            ISymbolContext symbolContext,
            IContext<TradeSide> tradeSideContext)
            : base(ThreadKind.Main)
        {
            _symbolContext = symbolContext;
            _tradeSideContext = tradeSideContext;
            _priceDistanceValueSource = guaranteedStopLossMinDistanceValueSourceFactory.CreateValueSourceForMarketOrder(symbolContext, tradeSideContext);

            _priceDistanceValueSource.Invalidated += Invalidate;
            _symbolContext.ValueChanged += Invalidate;
            _symbolContext.QuotesChanged += OnQuotesChanged;
            _tradeSideContext.ValueChanged += Invalidate;
        }

        /// <summary>
        /// The quote type is ignored, so a change to any quote invalidates the limit.
        /// </summary>
        private void OnQuotesChanged(QuoteType quoteType)
        {
            Invalidate();
        }

        protected override decimal CalculateValue()
        {
            var tradeSide = _tradeSideContext.Value;
            var symbol = _symbolContext.Value;
            // The base price depends on the trade side. When the symbol returns none, 0 is passed
            // as the base below.
            var stopLossBasePrice = symbol.GetStopLossBasePrice(tradeSide);

            var priceLimit = PriceCalculationService.CalculatePriceService(
                _priceDistanceValueSource.Value,
                tradeSide,
                symbol.DigitsInfo,
                stopLossBasePrice?.Value ?? 0);

            return priceLimit;
        }

        public override void Dispose()
        {
            // Handlers are removed before the owned distance source is disposed, and the base is
            // disposed last.
            _priceDistanceValueSource.Invalidated -= Invalidate;
            _symbolContext.ValueChanged -= Invalidate;
            _symbolContext.QuotesChanged -= OnQuotesChanged;
            _tradeSideContext.ValueChanged -= Invalidate;
            _priceDistanceValueSource.Dispose();
            base.Dispose();
        }
    }
}
