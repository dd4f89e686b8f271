/*
 * Tests gross profit from ProfitCalculationServiceImplementation for trades sized by volume and by
 * stake. The arguments are side, open price, size, current price, rate to the deposit currency,
 * deposit digits and pip position. For a volume, profit is the price difference times the volume
 * times the rate, rounded to the deposit digits.
 */
using Client.Tests.Support;
using Common.Domain;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade.Calculations;
using Xunit;

namespace Client.Tests.Domain
{
    public class TradeProfitTests
    {
        private readonly ProfitCalculationServiceImplementation _profitCalculationService = new ProfitCalculationServiceImplementation();

        [Fact]
        public void Profit_InDepositCurrency_FromOpenPriceVolumeAndCurrentQuote()
        {
            var symbol = TestSymbols.Create("EURUSD", new DigitsInfo(5, 4));
            TestSymbols.ApplyQuote(symbol, bid: 1.10120m, ask: 1.10132m);
            // One lot: a volume of 100000 against the symbol's lot size.
            var oneLot = Size.FromVolume(100000, symbol.LotSize);

            // A buy opened at 1.10000 is valued at the bid: 12 pips on 100 000 units.
            var profitInUsd = _profitCalculationService.CalculateGrossProfit(TradeSide.Buy, 1.10000m, oneLot,
                symbol.Bid.Value.Value, 1m, 2, symbol.DigitsInfo.PipPosition);
            // A deposit in another currency takes the quote-to-deposit rate, rounded to its digits.
            var profitInEur = _profitCalculationService.CalculateGrossProfit(TradeSide.Buy, 1.10000m, oneLot,
                symbol.Bid.Value.Value, 0.90807m, 2, symbol.DigitsInfo.PipPosition);

            // (1.10120 − 1.10000) × 100000 = 120.00; times 0.90807 that gives 108.9684, rounded to
            // 108.97.
            Assert.Equal(120.00m, profitInUsd);
            Assert.Equal(108.97m, profitInEur);
        }

        [Fact]
        public void Profit_HasOppositeSignsForBuyAndSell()
        {
            var size = Size.FromVolume(10000, 100000);

            var buy = _profitCalculationService.CalculateGrossProfit(TradeSide.Buy, 1.10000m, size, 1.09950m, 1m, 2, 4);
            var sell = _profitCalculationService.CalculateGrossProfit(TradeSide.Sell, 1.10000m, size, 1.09950m, 1m, 2, 4);

            // Buy: (1.09950 − 1.10000) × 10000 = −5.00; the sell takes the opposite sign.
            Assert.Equal(-5.00m, buy);
            Assert.Equal(5.00m, sell);
        }

        [Fact]
        public void Profit_OfAStake_IsPipsTimesStake()
        {
            // 50 pips at pip position 4, stake 2 per pip.
            var profit = _profitCalculationService.CalculateGrossProfit(TradeSide.Buy, 1.10000m, Size.FromStake(2m), 1.10500m, 0.5m, 2, 4);

            // (1.10500 − 1.10000) × 10^4 = 50 pips, times stake 2 = 100. The 0.5 rate is not
            // applied, since the result stays at 100.
            Assert.Equal(100.00m, profit);
        }
    }
}
