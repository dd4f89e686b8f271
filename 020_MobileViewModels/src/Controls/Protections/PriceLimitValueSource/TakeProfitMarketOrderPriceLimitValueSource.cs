/*
 * Computes a take profit price limit for a market order. PriceCalculationService receives the
 * minimum take profit distance, the trade side, the symbol's digits and the symbol's take profit
 * base price for that side. It owns its distance value source and responds to each watched change
 * by calling Invalidate.
 */
using Common.Domain;
using Common.Domain.Protection;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Controls.Protections.PriceLimitValueSource
{
    public class TakeProfitMarketOrderPriceLimitValueSource : ValueSourcePerDependency<decimal>, IPriceLimitValueSource
    {
        /// <summary>
        /// This source is created from the symbol and trade side contexts in the constructor and
        /// disposed in Dispose.
        /// </summary>
        private readonly IValueSourcePerDependency<decimal?> _priceDistanceValueSource;
        private readonly ISymbolContext _symbolContext;
        private readonly IContext<TradeSide> _tradeSideContext;

        /// <summary>
        /// The limit is recalculated when the minimum distance, the symbol, its quotes or the trade
        /// side change.
        /// </summary>
        public TakeProfitMarketOrderPriceLimitValueSource(
            ITakeProfitMinDistanceValueSourceFactory takeProfitMinDistanceValueSourceFactory,
            ISymbolContext symbolContext,
            IContext<TradeSide> tradeSideContext)
            : base(ThreadKind.Main)
        {
            _symbolContext = symbolContext;
            _tradeSideContext = tradeSideContext;
            _priceDistanceValueSource = takeProfitMinDistanceValueSourceFactory.CreateValueSourceForMarketOrder(symbolContext, tradeSideContext);

            // The minimum distance can change on its own, so its invalidation is forwarded as
            // well.
            _priceDistanceValueSource.Invalidated += Invalidate;
            _symbolContext.ValueChanged += Invalidate;
            _symbolContext.QuotesChanged += OnQuotesChanged;
            _tradeSideContext.ValueChanged += Invalidate;
        }

        /// <summary>
        /// Any quote type invalidates, and the argument is unused.
        /// </summary>
        private void OnQuotesChanged(QuoteType quoteType)
        {
            Invalidate();
        }

        protected override decimal CalculateValue()
        {
            var symbol = _symbolContext.Value;
            // Unlike the stop loss sources, the base comes from GetTakeProfitBasePrice. A null
            // result is passed on as 0.
            var takeProfitBasePrice = symbol.GetTakeProfitBasePrice(_tradeSideContext.Value);

            var priceLimit = PriceCalculationService.CalculatePriceService(
                _priceDistanceValueSource.Value,
                _tradeSideContext.Value,
                _symbolContext.Value.DigitsInfo,
                takeProfitBasePrice?.Value ?? 0);

            return priceLimit;
        }

        public override void Dispose()
        {
            // The four handlers are removed before the owned source is disposed, and the base is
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
