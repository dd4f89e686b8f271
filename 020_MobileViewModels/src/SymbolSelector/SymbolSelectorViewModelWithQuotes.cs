/*
 * Extends the symbol selector with a text line showing the bid and ask quotes of the context's
 * current symbol. The line is a calculated field recomputed on each QuotesChanged event of the
 * symbol context. Dispose detaches that handler before the base class cleans up.
 */
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Context;
using Mobile.Domain.Watchlist;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.SymbolSelector
{
    [Export(InstanceKind.PerDependency, typeof(ISymbolSelectorViewModel),
        typeof(ISymbolSelectorViewModelWithQuotes))]
    public class SymbolSelectorViewModelWithQuotes : SymbolSelectorViewModel, ISymbolSelectorViewModelWithQuotes
    {
        private readonly ICalculatedField<string> _selectedSymbolQuotes;
        /// <summary>
        /// Kept here as well, because the base class holds its own reference privately.
        /// </summary>
        private readonly ISymbolContext _symbolContext;

        public SymbolSelectorViewModelWithQuotes(ISymbolSelectorItemViewModelFactory viewModelFactory,
            IAllWatchlistSymbolRepository allWatchlistSymbolRepository, ISymbolContext symbolContext,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
            : base(viewModelFactory,
                allWatchlistSymbolRepository, symbolContext, privateCancellationTokenFactory)
        {
            _symbolContext = symbolContext;
            _symbolContext.QuotesChanged += SymbolContextOnQuotesChanged;

            _selectedSymbolQuotes =
                CalculatedFields.CreateCalculatedField<string>(this, nameof(SelectedSymbolQuotes),
                    CalculateQuotesString);
        }

        public string SelectedSymbolQuotes => _selectedSymbolQuotes.Value;

        private string CalculateQuotesString()
        {
            Common.Domain.Symbols.ISymbol symbol = _symbolContext.Value;
            // Each side falls back to MobileStrings.Dash when there is no symbol or no quote, and
            // the two formatted parts are joined with "; ".
            return QuoteToString(MobileStrings.Bid_0, symbol?.Bid) + "; " + QuoteToString(MobileStrings.Ask_0, symbol?.Ask);
        }

        private static string QuoteToString(string template, Common.Domain.Symbols.Quotes.Quote? quote)
        {
            return string.Format(template, quote.ToStringOrDefault(MobileStrings.Dash));
        }

        private void SymbolContextOnQuotesChanged(Common.Domain.Symbols.QuoteType quoteType)
        {
            // The quote type is ignored, so any quote change recomputes both bid and ask.
            _selectedSymbolQuotes.Refresh();
        }

        public override void Dispose()
        {
            _symbolContext.QuotesChanged -= SymbolContextOnQuotesChanged;
            base.Dispose();
        }
    }
}
