/*
 * Computes a stop loss price limit for a pending order, using the order's entry price as the base
 * instead of a symbol quote. The owned distance value source is created from the symbol, trade
 * side and entry price contexts. The class watches those three contexts plus quotes and the
 * distance source, and each event only calls Invalidate.
 */
using Common.Domain;
using Common.Domain.Extensions;
using Common.Domain.Protection;
using Common.Domain.Symbols.Quotes;
using Common.Domain.ValueSources;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Core.Framework.Extension.Threading;
using Common.Domain.Symbols;

namespace Mobile.ViewModels.Controls.Protections.PriceLimitValueSource
{
    public class StopLossPendingOrderPriceLimitValueSource : ValueSourcePerDependency<decimal>, IPriceLimitValueSource
    {
        private readonly IEntryPriceContext _entryPriceContext;
        /// <summary>
        /// This source is owned here: it is built in the constructor from the three contexts and
        /// disposed in Dispose.
        /// </summary>
        private readonly IValueSourcePerDependency<decimal?> _priceDistanceValueSource;
        private readonly ISymbolContext _symbolContext;
        private readonly IContext<TradeSide> _tradeSideContext;

        /// <summary>
        /// The limit is recalculated when the minimum distance, the symbol, its quotes or the trade
        /// side change or the entry price changes.
        /// </summary>
        public StopLossPendingOrderPriceLimitValueSource(
            IStopLossMinDistanceValueSourceFactory stopLossMinDistanceValueSourceFactory,
            ISymbolContext symbolContext,
            IContext<TradeSide> tradeSideContext,
            IEntryPriceContext entryPriceContext)
            : base(ThreadKind.Main)
        {
            _symbolContext = symbolContext;
            _tradeSideContext = tradeSideContext;
            _entryPriceContext = entryPriceContext;
            _priceDistanceValueSource = stopLossMinDistanceValueSourceFactory.CreateValueSourceForPendingOrder(symbolContext, tradeSideContext, entryPriceContext);

            _priceDistanceValueSource.Invalidated += Invalidate;
            _symbolContext.ValueChanged += Invalidate;
            _symbolContext.QuotesChanged += OnQuotesChanged;
            _tradeSideContext.ValueChanged += Invalidate;
            // This subscription is needed because the base price comes from the entry price.
            // Without it, a new entry price would leave the limit stale.
            _entryPriceContext.ValueChanged += Invalidate;
        }

        private void OnQuotesChanged(QuoteType quoteType)
        {
            Invalidate();
        }

        protected override decimal CalculateValue()
        {
            var entryPrice = _entryPriceContext.Value;
            var entryPriceDecimal = entryPrice.Value;

            // The entry price is converted to a Quote using the symbol's digit settings. A missing
            // entry price gives null, which becomes a base of 0 below.
            var basePrice = entryPriceDecimal.HasValue
                ? (Quote?)entryPriceDecimal.Value.ToQuote(_symbolContext.Value.DigitsInfo)
                : null;

            // The symbol and trade side are read at calculation time rather than cached.
            var priceLimit = PriceCalculationService.CalculatePriceService(
                _priceDistanceValueSource.Value,
                _tradeSideContext.Value,
                _symbolContext.Value.DigitsInfo,
                basePrice?.Value ?? 0);

            return priceLimit;
        }

        public override void Dispose()
        {
            // All five constructor subscriptions are undone, then the owned distance source and
            // finally the base are disposed.
            _priceDistanceValueSource.Invalidated -= Invalidate;
            _symbolContext.ValueChanged -= Invalidate;
            _symbolContext.QuotesChanged -= OnQuotesChanged;
            _tradeSideContext.ValueChanged -= Invalidate;
            _entryPriceContext.ValueChanged -= Invalidate;
            _priceDistanceValueSource.Dispose();
            base.Dispose();
        }
    }
}
