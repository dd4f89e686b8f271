/*
 * Exposes the current symbol's ask, bid, spread and their trend directions as properties that read
 * straight from the symbol model held by the context. Each value is a calculated field over a
 * getter. The context's change events call Refresh on the matching fields: a quote change
 * refreshes ask, bid and spread together, and a direction change refreshes only that side. Dispose
 * detaches the three handlers.
 */
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;
using Common.ViewModels.Threading;
using Mobile.Domain.Context;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Symbols.Trade.Quotes
{
    public class SymbolTradeQuotesViewModel : ViewModel, ISymbolTradeQuotesViewModel
    {
        private readonly ICalculatedField<Quote?> _ask;
        private readonly ICalculatedField<TrendDirection> _askDirection;
        private readonly ICalculatedField<Quote?> _bid;
        private readonly ICalculatedField<TrendDirection> _bidDirection;
        private readonly ICalculatedField<decimal?> _spread;
        private readonly ISymbolContext _symbolContext;

        public SymbolTradeQuotesViewModel(ISymbolContext symbolContext)
        {
            _symbolContext = symbolContext;

            // Each getter goes through SymbolModel, which reads _symbolContext.Value on every
            // call, so a refresh picks up whatever symbol the context holds at that moment.
            _ask = CalculatedFields.CreateCalculatedField<Quote>(this, "Ask", () => SymbolModel.Ask);
            _bid = CalculatedFields.CreateCalculatedField<Quote>(this, "Bid", () => SymbolModel.Bid);
            _spread = CalculatedFields.CreateCalculatedField<decimal>(this, "Spread", () => SymbolModel.Spread);
            _askDirection = CalculatedFields.CreateCalculatedField<TrendDirection>(this, "AskDirection", () => SymbolModel.AskDirection);
            _bidDirection = CalculatedFields.CreateCalculatedField<TrendDirection>(this, "BidDirection", () => SymbolModel.BidDirection);

            // Handlers attach only after all fields exist; an event raised earlier would reach
            // Refresh on an unassigned field.
            _symbolContext.QuotesChanged += OnQuotesChanged;
            _symbolContext.AskDirectionChanged += OnAskDirectionChanged;
            _symbolContext.BidDirectionChanged += OnBidDirectionChanged;
        }

        private Common.Domain.Symbols.ISymbol SymbolModel => _symbolContext.Value;

        public Quote? Bid => _bid.Value;
        public Quote? Ask => _ask.Value;
        public decimal? Spread => _spread.Value;
        public TrendDirection AskDirection => _askDirection.Value;
        public TrendDirection BidDirection => _bidDirection.Value;

        private void OnBidDirectionChanged()
        {
            _bidDirection.Refresh();
        }

        private void OnAskDirectionChanged()
        {
            _askDirection.Refresh();
        }

        /// <summary>
        /// quoteType is not used, so a change on either side refreshes ask, bid and spread alike.
        /// </summary>
        private void OnQuotesChanged(Common.Domain.Symbols.QuoteType quoteType)
        {
            _ask.Refresh();
            _bid.Refresh();
            _spread.Refresh();
        }

        /// <summary>
        /// Only handlers are detached here; the context and the calculated fields are not disposed.
        /// </summary>
        public void Dispose()
        {
            _symbolContext.QuotesChanged -= OnQuotesChanged;
            _symbolContext.AskDirectionChanged -= OnAskDirectionChanged;
            _symbolContext.BidDirectionChanged -= OnBidDirectionChanged;
        }
    }
}
