/*
 * Checks that a trading interval's bold flag follows the market-open check, and that the view
 * model runs this check again on each clock second. The calculator fake reads a local flag, so
 * flipping the flag changes the market state only for the next check, which the test starts by
 * invoking the SecondPassed handler the view model subscribed.
 */
using System;
using Client.Tests.Support;
using Common.Domain;
using Common.Domain.Symbols;
using Common.Domain.Time;
using Common.ViewModels.SymbolInfo;
using Xunit;

namespace Client.Tests.ViewModels
{
    public class SymbolTradingIntervalTests
    {
        [Fact]
        public void SessionOpening_MakesTheIntervalBoldOnTheNextClockSecond()
        {
            var open = false;
            // Only the two-argument IsMarketOpenNow call returns the flag; every other calculator
            // call gets null.
            var calculator = Fake<IObsoleteTradingSessionsCalculator>.Create((method, args) => method.Name == "IsMarketOpenNow" && args.Length == 2 ? open : null);
            var clock = Fake<IActiveStateClockService>.Create();
            var interval = new SymbolTradingIntervalViewModel(Fake<ISymbol>.Create().Instance, Fake<ISymbolTradingInterval>.Create().Instance,
                calculator.Instance, Fake<IObsoleteUserTimeService>.Create().Instance, clock.Instance);
            Assert.False(interval.IsBoldFontInterval);

            // Flipping the flag alone does not change the view model; the bold state updates only
            // after the clock handler runs.
            open = true;
            ((Action)clock.CallsOf("add_SecondPassed")[0][0])();

            Assert.True(interval.IsBoldFontInterval);
        }
    }
}
