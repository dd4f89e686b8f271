/*
 * Exposes the current shifted spot quote for one side of a symbol, ask or bid, and fetches it from
 * the shifted quotes provider on each calculation. It listens to the symbol's QuotesChanged event.
 * It invalidates only when the changed flags include the quote type mapped from its spot price
 * type.
 */
using Common.Domain.Account;
using Common.Domain.Extensions;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;

namespace Common.ViewModels.ValueSources.Orders
{
    public class ShiftedQuoteValueSource : ValueSource<Quote?>, IValueSourcePerDependency<Quote?>
    {
        private readonly QuoteType _quoteType;
        private readonly IShiftedQuotesProvider _shiftedQuotesProvider;
        private readonly SpotPriceType _spotPriceType;
        private readonly ISymbol _symbol;
        private readonly ITradingAccountInfo _trader;

        public ShiftedQuoteValueSource(
            ISymbol symbol,
            ITradingAccountInfo trader,
            SpotPriceType spotPriceType,
            IShiftedQuotesProvider shiftedQuotesProvider)
            : base(ThreadKind.UI)
        {
            _symbol = symbol;
            _trader = trader;
            _spotPriceType = spotPriceType;
            _quoteType = _spotPriceType.ToQuoteType();
            _shiftedQuotesProvider = shiftedQuotesProvider;
            _symbol.QuotesChanged += OnQuotesChanged;
        }

        private void OnQuotesChanged(QuoteType changedQuoteTypes)
        {
            // HasFlag treats the argument as a bit mask, so a change that carries several quote
            // types at once still matches.
            if (changedQuoteTypes.HasFlag(_quoteType))
            {
                Invalidate();
            }
        }

        protected override Quote? CalculateValue()
        {
            return _shiftedQuotesProvider.GetSpotQuote(_symbol, _spotPriceType);
        }

        public void Dispose()
        {
            _symbol.QuotesChanged -= OnQuotesChanged;
        }
    }
}
