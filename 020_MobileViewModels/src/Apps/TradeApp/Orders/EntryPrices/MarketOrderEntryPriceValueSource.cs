using Common.Domain;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices
{
    /// <summary>
    /// Value source created for entry price which represents BID or ASK price based on the actual trade side value.
    /// </summary>
    public class MarketOrderEntryPriceValueSource : ValueSourcePerDependency<decimal?>, IMarketOrderEntryPriceValueSource
    {
        private readonly ISymbolContext _symbolContext;
        private readonly IContext<TradeSide> _tradeSideContext;

        public MarketOrderEntryPriceValueSource(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext)
        {
            _symbolContext = symbolContext;
            _tradeSideContext = tradeSideContext;

            _symbolContext.QuotesChanged += SymbolContextOnQuotesChanged;
            _tradeSideContext.ValueChanged += Invalidate;
        }

        /// <summary>
        /// Any quote change recomputes the value, whatever quote type was passed.
        /// </summary>
        private void SymbolContextOnQuotesChanged(QuoteType obj)
        {
            Invalidate();
        }

        /// <summary>
        /// Buy reads Ask and anything else reads Bid. Any missing symbol or quote yields null.
        /// </summary>
        protected override decimal? CalculateValue()
        {
            return _tradeSideContext.Value == TradeSide.Buy
                ? _symbolContext?.Value?.Ask?.Value
                : _symbolContext?.Value?.Bid?.Value;
        }

        public override void Dispose()
        {
            _symbolContext.QuotesChanged -= SymbolContextOnQuotesChanged;
            _tradeSideContext.ValueChanged -= Invalidate;
            base.Dispose();
        }
    }
}
