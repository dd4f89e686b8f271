/*
 * Supplies the display string for an inverted quote of one symbol and recomputes it on every quote
 * change. The Bid side inverts the symbol's Ask price and the Ask side inverts its Bid price, each
 * formatted by the injected IInvertedRateFormatService. A missing or zero price shows as "-".
 */
using System;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;

namespace Common.ViewModels.SymbolInfo {
    public sealed class InvertedRateValueSource : ValueSourcePerDependency<string> {
        private readonly ISymbol _symbolModel;
        private readonly QuoteType _quoteType;
        private readonly IInvertedRateFormatService _invertedRateFormatService;

        public InvertedRateValueSource(ISymbol symbolModel, QuoteType quoteType, IInvertedRateFormatService invertedRateFormatService) : base(ThreadKind.Main) {
            _symbolModel = symbolModel;
            _quoteType = quoteType;
            _invertedRateFormatService = invertedRateFormatService;
            // The handler ignores which quote type changed, so any quote update triggers
            // recalculation.
            _symbolModel.QuotesChanged += OnSymbolModelQuotesChanged;
            // Invalidates once up front rather than waiting for the first QuotesChanged.
            Invalidate();
        }

        protected override string CalculateValue() {
            switch (_quoteType) {
                case QuoteType.Bid:
                    // A null quote and a zero price both collapse to zero here. Both give "-", so
                    // FormatInvertedPrice never divides by zero.
                    var ask = _symbolModel.Ask?.Value ?? decimal.Zero;
                    if (ask == decimal.Zero) {
                        return "-";
                    }
                    return _invertedRateFormatService.FormatInvertedPrice(_symbolModel, ask);
                case QuoteType.Ask:
                    var bid = _symbolModel.Bid?.Value ?? decimal.Zero;
                    if (bid == decimal.Zero) {
                        return "-";
                    }
                    return _invertedRateFormatService.FormatInvertedPrice(_symbolModel, bid);
                default:
                    // Only Bid and Ask are supported; any other QuoteType throws.
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void OnSymbolModelQuotesChanged(QuoteType quoteType) => Invalidate();

        public override void Dispose() {
            // Detaches from the symbol before base disposal so quote changes no longer reach this
            // source.
            _symbolModel.QuotesChanged -= OnSymbolModelQuotesChanged;
            base.Dispose();
        }
    }
}
