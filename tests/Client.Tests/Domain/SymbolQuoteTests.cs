/*
 * Tests quote handling on symbols built through TestSymbols: bid and ask values, price formatting,
 * spread in pips, quote-change events, trend directions between successive quotes, and the pip and
 * averaging arithmetic of Quote under a given DigitsInfo.
 */
using Client.Tests.Support;
using Common.Domain;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;
using Common.ViewModels.SymbolInfo;
using Xunit;

namespace Client.Tests.Domain
{
    public class SymbolQuoteTests
    {
        [Fact]
        public void Quote_UpdatesBidAndAsk_SpreadAndPipsFollowTheSymbolDigits()
        {
            var eurusd = TestSymbols.Create("EURUSD", new DigitsInfo(5, 4));
            QuoteType? changed = null;
            eurusd.QuotesChanged += quoteType => changed = quoteType;

            TestSymbols.ApplyQuote(eurusd, bid: 1.10000m, ask: 1.10012m);

            Assert.Equal(1.10000m, eurusd.Bid.Value.Value);
            Assert.Equal(1.10012m, eurusd.Ask.Value.Value);
            Assert.Equal("1.10012", eurusd.Ask.Value.GetFormattedPrice());
            // The spread is in pips: 1.10012 − 1.10000 = 0.00012, and with pips at the fourth
            // decimal that is 1.2.
            Assert.Equal(1.2m, eurusd.Spread);
            Assert.True(eurusd.IsReady);
            // The last change reported carries both flags combined.
            Assert.Equal(QuoteType.Bid | QuoteType.Ask, changed);

            // The same distance on a symbol with three digits and pips at the second decimal.
            var usdjpy = TestSymbols.Create("USDJPY", new DigitsInfo(3, 2));
            TestSymbols.ApplyQuote(usdjpy, bid: 110.000m, ask: 110.012m);

            Assert.Equal(1.2m, usdjpy.Spread);
            Assert.Equal("110.012", usdjpy.Ask.Value.GetFormattedPrice());
        }

        [Fact]
        public void NextQuote_SetsTrendDirectionAndSpread()
        {
            var symbol = TestSymbols.Create("EURUSD", new DigitsInfo(5, 4));
            TestSymbols.ApplyQuote(symbol, bid: 1.10000m, ask: 1.10012m);

            TestSymbols.ApplyQuote(symbol, bid: 1.09990m, ask: 1.10020m);

            Assert.Equal(TrendDirection.Down, symbol.BidDirection);
            Assert.Equal(TrendDirection.Up, symbol.AskDirection);
            // The spread follows the newer quote: 1.10020 − 1.09990 = 0.00030, which is 3 pips;
            // the bid fell and the ask rose, giving Down and Up.
            Assert.Equal(3m, symbol.Spread);
            // The inverted bid is one over the ask, so its arrow is the ask's turned over.
            Assert.Equal(TrendDirection.Down, new InvertedTrendDirectionValueSource(symbol, QuoteType.Bid).Value);
            Assert.Equal(TrendDirection.Up, new InvertedTrendDirectionValueSource(symbol, QuoteType.Ask).Value);
        }

        [Fact]
        public void Quotes_PipsAndRoundingFollowTheDigits()
        {
            var digitsInfo = new DigitsInfo(5, 4);

            // 0.0012 with pips at the fourth decimal is 12 pips; adding 15 pips moves 1.10000 by
            // 0.0015.
            Assert.Equal(12m, new Quote(digitsInfo, 0.0012m).ToPips());
            Assert.Equal(1.10150m, new Quote(digitsInfo, 1.10000m).AddPips(15m).Value);
            // The midpoint 1.100015 is rounded to five digits, half to even.
            Assert.Equal(1.10002m, Quote.Average(new Quote(digitsInfo, 1.10000m), new Quote(digitsInfo, 1.10003m)).Value.Value);
            // A missing side makes the average null instead of throwing.
            Assert.Null(Quote.Average(new Quote(digitsInfo, 1.10000m), null));
        }
    }
}
