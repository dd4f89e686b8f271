/*
 * Builds Symbol objects for tests, with fixed trading settings where only the name, digit info,
 * minimum take-profit and stop-loss distances and their distance type vary. ApplyQuote then walks
 * a writable symbol through the same steps a new spot quote would cause, so the symbol ends up
 * with prices, spread, readiness and listeners all updated.
 */
using System;
using Common.Domain;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;

namespace Client.Tests.Support
{
    /// <summary>
    /// A tradable symbol with volumes from 1 000 to 10 000 000 in lots of 100 000, and the quotes
    /// the feed gives it.
    /// </summary>
    public static class TestSymbols
    {
        /// <summary>
        /// A single calculator, shared by all calls, works out the trend of each new bid and ask.
        /// </summary>
        private static readonly TrendDirectionCalculator TrendDirectionCalculator = new TrendDirectionCalculator();

        public static Symbol Create(string name, DigitsInfo digitsInfo, decimal minTakeProfitDistance = 0m,
            decimal minStopLossDistance = 0m, SymbolDistanceType distanceType = SymbolDistanceType.DistanceInPoints)
        {
            return new Symbol(1, name, null, null, new VolumeConstraints(1000, 10000000, 1000, 100000), null, digitsInfo,
                new ISymbolTradingInterval[0], null, null, true, name, 0, string.Empty, new SymbolSwap(0, 0, null, null),
                100000, 0, CommissionType.UsdPerOneLot, 0, "USD", MinCommissionType.Asset, false, true, string.Empty, name,
                DateTime.UtcNow, true, 0, new GracePeriod(0), TimeZoneInfo.Utc, null, TradingMode.FullAccess, false,
                minTakeProfitDistance, minStopLossDistance, 0, 0, distanceType, 0, SwapCalculationType.Points, null, name, name, false);
        }

        /// <summary>
        /// What the quote feed does with a new spot quote.
        /// </summary>
        public static void ApplyQuote(IWritableSymbol symbol, decimal bid, decimal ask)
        {
            var newBid = new Quote(symbol.DigitsInfo, bid);
            var newAsk = new Quote(symbol.DigitsInfo, ask);
            // The trend is taken from the current Bid against the new one before UpdateBid
            // replaces it; doing it after would compare the new quote with itself. The same holds
            // for Ask below.
            symbol.UpdateBid(newBid, TrendDirectionCalculator.CalculateTrendDirection(symbol.Bid, newBid));
            symbol.UpdateAsk(newAsk, TrendDirectionCalculator.CalculateTrendDirection(symbol.Ask, newAsk));
            // The spread is recalculated only after both sides are set. Readiness and the event
            // follow, so listeners see a symbol whose two sides, spread and readiness already
            // agree.
            symbol.RecalculateSpread();
            symbol.UpdateIsReady();
            symbol.RaiseQuotesChangedEvent(new QuoteChangedFlags { WasBidChanged = true, WasAskChanged = true });
        }
    }
}
