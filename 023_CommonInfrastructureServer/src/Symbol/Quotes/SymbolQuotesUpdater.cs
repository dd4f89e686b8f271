/*
 * Applies the prices of one spot quote to a writable symbol and reports which of them changed.
 * Ask, bid, open, high and low are each handled on their own: a price absent from the quote, or
 * equal to the symbol's current value, is skipped. When ask or bid changes, spread and readiness
 * are recomputed. Any change at all raises the symbol's quotes-changed event before the flags go
 * back to the caller.
 */
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;
using Core.Container.Attributes;
using JetBrains.Annotations;

namespace Common.Infrastructure.Server.Symbol.Quotes
{
    [Export(InstanceKind.Single, typeof(ISymbolQuotesUpdater))]
    public class SymbolQuotesUpdater : ISymbolQuotesUpdater
    {
        private readonly ITrendDirectionCalculator _trendDirectionCalculator;

        public SymbolQuotesUpdater([NotNull]ITrendDirectionCalculator trendDirectionCalculator)
        {
            _trendDirectionCalculator = trendDirectionCalculator;
        }

        public IQuoteChangedFlags UpdateQuote(IWritableSymbol writableSymbolModel, ISpotQuote spotQuote)
        {
            var quoteChangedFlags = new QuoteChangedFlags
            {
                WasAskChanged = TryApplyAsk(writableSymbolModel, spotQuote.Ask),
                WasBidChanged = TryApplyBid(writableSymbolModel, spotQuote.Bid),
                WasOpenChanged = TryUpdateOpen(writableSymbolModel, spotQuote.Open),
                WasHighChanged = TryUpdateHigh(writableSymbolModel, spotQuote.High),
                WasLowChanged = TryUpdateLow(writableSymbolModel, spotQuote.Low)
            };

            // Runs after both ask and bid are applied, so the spread is recalculated once from
            // both new values. Example: ask moves from 1.2003 to 1.2004 while bid stays 1.2000;
            // only the ask flag is set, yet the spread still recalculates.
            if (quoteChangedFlags.WasAskChanged || quoteChangedFlags.WasBidChanged)
            {
                writableSymbolModel.RecalculateSpread();
                writableSymbolModel.UpdateIsReady();
            }

            if (quoteChangedFlags.WasAnyQuoteChanged)
                writableSymbolModel.RaiseQuotesChangedEvent(quoteChangedFlags);

            return quoteChangedFlags;
        }

        private static bool TryUpdateLow(IWritableSymbol symbolModel, decimal? quoteLow)
        {
            // Null means the quote carried no low; a symbol with no low yet compares unequal and
            // takes the new value.
            if (quoteLow == null || symbolModel.Low?.Value == quoteLow.Value)
                return false;

            symbolModel.UpdateLow(quoteLow.Value);
            return true;
        }

        private static bool TryUpdateHigh(IWritableSymbol symbolModel, decimal? quoteHigh)
        {
            if (quoteHigh == null || symbolModel.High?.Value == quoteHigh.Value)
                return false;

            symbolModel.UpdateHigh(quoteHigh.Value);
            return true;
        }

        private static bool TryUpdateOpen(IWritableSymbol symbolModel, decimal? quoteOpen)
        {
            if (quoteOpen == null || symbolModel.Open == quoteOpen)
                return false;

            symbolModel.UpdateOpen(quoteOpen.Value);
            return true;
        }

        private bool TryApplyBid(IWritableSymbol symbolModel, decimal? quoteBid)
        {
            var symbolModelBid = symbolModel.Bid;
            // The previous bid is read before the update so the trend calculator can compare old
            // with new; for a symbol's first bid it receives null as the old quote.
            if (quoteBid == null || symbolModelBid?.Value == quoteBid.Value)
                return false;

            var quote = new Quote(symbolModel.DigitsInfo, quoteBid.Value);
            symbolModel.UpdateBid(quote, _trendDirectionCalculator.CalculateTrendDirection(symbolModelBid, quote));
            return true;
        }

        private bool TryApplyAsk(IWritableSymbol symbolModel, decimal? quoteAsk)
        {
            var symbolModelAsk = symbolModel.Ask;
            if (quoteAsk == null || symbolModelAsk?.Value == quoteAsk.Value)
                return false;

            var quote = new Quote(symbolModel.DigitsInfo, quoteAsk.Value);
            symbolModel.UpdateAsk(quote, _trendDirectionCalculator.CalculateTrendDirection(symbolModelAsk, quote));
            return true;
        }
    }
}
