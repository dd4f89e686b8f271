/*
 * Runs the order screen's protection and size rules with real services on a test symbol quoted at
 * 1.10000 bid and 1.10020 ask. Min-distance value sources turn the symbol's stop-loss or
 * take-profit limit into signed pips, and they raise Invalidated when the trade side or entry
 * price they depend on changes. The pips validators compare a typed distance with that minimum,
 * and the default size service clamps a stored lot count to the symbol's limits. Two small
 * in-memory classes give the validators fixed messages and the size service one stored value.
 */
using Client.Tests.Support;
using Common.Domain;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Distances;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Validation.Protection;
using Xunit;

namespace Client.Tests.MobileViewModels.Apps
{
    /// <summary>
    /// The rules the order screen checks its volume and protections against: the minimum stop-loss
    /// and take-profit distances of the symbol, and the symbol's lot limits for the default size.
    /// </summary>
    public class MarketOrderRulesTests
    {
        /// <summary>
        /// One distance calculator is shared by the factories of both distance tests.
        /// </summary>
        private static readonly IDistanceCalculationService DistanceCalculation =
            new DistanceCalculationService(new DistanceFactory());

        [Fact]
        public void MarketStopLoss_MinimumDistanceFollowsTheTradeSide_AndCloserStopsAreRejected()
        {
            // 0.1 % of the price; a buy is closed at Bid, a sell at Ask.
            var symbol = TestSymbols.Create("EURUSD", new DigitsInfo(5, 4), minStopLossDistance: 0.1m,
                distanceType: SymbolDistanceType.DistanceInPercentage);
            TestSymbols.ApplyQuote(symbol, bid: 1.10000m, ask: 1.10020m);
            var tradeSide = new Context<TradeSide>(TradeSide.Buy);
            var minDistance = new StopLossMinDistanceValueSourceFactory(DistanceCalculation)
                .CreateValueSourceForMarketOrder(new SymbolContext(symbol), tradeSide);
            var invalidated = false;
            minDistance.Invalidated += () => invalidated = true;

            // Stop-loss pips are negative: 1.1 * 0.1 % is 0.0011, 11 pips below the price.
            Assert.Equal(-11m, minDistance.Value);

            // Switching to a sell measures from Ask: 1.10020 × 0.1 % is 0.0011002, which is 11.002
            // pips, negative for a stop loss.
            tradeSide.Value = TradeSide.Sell;

            Assert.True(invalidated);
            Assert.Equal(-11.002m, minDistance.Value);

            // The validator is built for a market order. -10 pips is closer to the price than
            // -11.002, so it fails, while -12 is far enough.
            var validator = new MinStopLossPipsValueValidator(tradeSide, true, new MessageProvider());
            Assert.NotNull(validator.GetErrorOrNull(false, -10m, null, minDistance.Value));
            Assert.Null(validator.GetErrorOrNull(false, -12m, null, minDistance.Value));
            // A guaranteed stop must also keep its own, wider, distance; the message names it.
            Assert.Equal("SL -15", validator.GetErrorOrNull(true, -12m, -15m, minDistance.Value));
            // With the first flag off, the -15 guaranteed distance is not checked, so -12 passes.
            Assert.Null(validator.GetErrorOrNull(false, -12m, -15m, minDistance.Value));
        }

        [Fact]
        public void PendingTakeProfit_MinimumDistanceWaitsForTheEntryPrice()
        {
            // 30 points on a five-digit symbol are 3 pips.
            var symbol = TestSymbols.Create("EURUSD", new DigitsInfo(5, 4), minTakeProfitDistance: 30m);
            TestSymbols.ApplyQuote(symbol, bid: 1.10000m, ask: 1.10020m);
            var tradeSide = new Context<TradeSide>(TradeSide.Buy);
            // The entry price starts empty, as on a pending order that has no price typed yet.
            var entryPrice = new EntryPriceContext(new EntryPrice(null));
            var minDistance = new TakeProfitMinDistanceValueSourceFactory(DistanceCalculation)
                .CreateValueSourceForPendingOrder(new SymbolContext(symbol), tradeSide, entryPrice);
            var invalidated = false;
            minDistance.Invalidated += () => invalidated = true;

            // No entry price yet, so no minimum to enforce.
            Assert.Null(minDistance.Value);

            // Setting an entry price invalidates the source. It now reports the 3 pips that 30
            // points give with 5 price digits and a 4-digit pip.
            entryPrice.Value = new EntryPrice(1.09500m);

            Assert.True(invalidated);
            Assert.Equal(3m, minDistance.Value);

            // A distance equal to the 3-pip minimum passes and 2 fails. A null minimum lets any
            // distance pass.
            var validator = new MinTakeProfitPipsValueValidator(tradeSide, false, new MessageProvider());
            Assert.True(validator.HasError(2m, minDistance.Value));
            Assert.False(validator.HasError(3m, minDistance.Value));
            Assert.False(validator.HasError(2m, null));
        }

        [Fact]
        public void DefaultLotSize_IsKeptWithinTheSymbolsMinimumAndMaximum()
        {
            // Volume from 1 000 to 10 000 000 with a lot of 100 000: 0.01 to 100 lots.
            var symbol = TestSymbols.Create("EURUSD", new DigitsInfo(5, 4));
            // LotStore holds one lot count for every symbol, so each assignment below changes what
            // the service reads.
            var store = new LotStore();
            var service = new LotDefaultSizeService(store);

            // 0.001 lots is below the 0.01 minimum and is raised to it.
            store.Value = 0.001m;
            Assert.Equal(0.01m, service.GetDefaultSizeForSymbol(symbol).Quantity);

            // 500 lots is above the 100-lot maximum and is lowered to it.
            store.Value = 500m;
            Assert.Equal(100m, service.GetDefaultSizeForSymbol(symbol).Quantity);

            // 2.5 lots is within the limits and is kept, giving a volume of 2.5 × 100 000 = 250
            // 000.
            store.Value = 2.5m;
            Assert.Equal(250000m, service.GetDefaultSizeForSymbol(symbol).Volume);

            // What is saved is kept as it is; the limits apply when it is read.
            service.SetDefaultSizeForSymbol(symbol, Size.FromQuantity(250m, 100000m));
            Assert.Equal(250m, store.Value);
        }

        /// <summary>
        /// Returns fixed texts with the distance appended, so an assertion can see which message
        /// was chosen and which minimum it names.
        /// </summary>
        private sealed class MessageProvider : IProtectionValidationMessageProvider
        {
            public string GetStopLossMaximumValueErrorMessage(TradeSide tradeSide, bool isMarket) => "SL max";

            public string GetMinimumDistanceForStopLossErrorMessage(decimal? minDistance, TradeSide tradeSide, bool isMarket) =>
                "SL " + minDistance;

            public string GetTakeProfitMinimumValueErrorMessage(TradeSide tradeSide, bool isMarket) => "TP min";

            public string GetMinimumDistanceForTakeProfitErrorMessage(decimal? minDistance, TradeSide tradeSide, bool isMarket) =>
                "TP " + minDistance;
        }

        /// <summary>
        /// Ignores the symbol and keeps a single value in memory.
        /// </summary>
        private sealed class LotStore : INewOrdersLotPersistenceService
        {
            public decimal Value { get; set; }

            public decimal GetDefaultValueFor(ISymbol symbol) => Value;

            public void SetDefaultValue(ISymbol symbol, decimal value) => Value = value;
        }
    }
}
