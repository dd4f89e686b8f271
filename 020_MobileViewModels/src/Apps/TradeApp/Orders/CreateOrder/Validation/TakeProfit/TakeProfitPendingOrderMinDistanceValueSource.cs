/*
 * Computes the minimum take-profit pips for a pending order, measured from the entered price
 * shifted by the spread rather than from a live quote. It recomputes whenever the quotes, the
 * trade side or the entry price change, and it removes all three subscriptions on dispose.
 */
using Common.Domain.Extensions;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit
{
    public class TakeProfitPendingOrderMinDistanceValueSource : ValueSourcePerDependency<decimal?>
    {
        readonly IDistanceCalculationService _distanceCalculationService;
        readonly IEntryPriceContext _entryPriceContext;
        readonly ISymbolContext _symbolContext;
        readonly IContext<Common.Domain.TradeSide> _tradeSideContext;

        public TakeProfitPendingOrderMinDistanceValueSource(ISymbolContext symbolContext, IContext<Common.Domain.TradeSide> tradeSideContext,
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

        void Invalidate(Common.Domain.Symbols.QuoteType _)
        {
            Invalidate();
        }

        protected override decimal? CalculateValue()
        {
            var symbol = _symbolContext.Value;
            var distanceValue = symbol.MinTakeProfitDistance;
            // The entry price is converted to a quote with the symbol's digits and then moved by
            // the spread: down for a buy and up for a sell. For example, a spread of 2 moves a
            // buy's quote 2 pips lower. An empty entry price yields null through the
            // null-conditional call.
            var quote = _entryPriceContext.Value.Value?.ToQuote(symbol.DigitsInfo).AddPips(_tradeSideContext.Value == Common.Domain.TradeSide.Buy ? -symbol.Spread : symbol.Spread);
            // Null means there is no entry price yet, so no minimum is produced and the
            // take-profit check passes.
            if (quote == null)
                return null;

            return _distanceCalculationService.CalculationDistanceInPips(symbol.DistanceType, distanceValue, quote.Value);
        }

        public override void Dispose()
        {
            _symbolContext.QuotesChanged -= Invalidate;
            _tradeSideContext.ValueChanged -= Invalidate;
            _entryPriceContext.ValueChanged -= Invalidate;
            base.Dispose();
        }
    }
}
