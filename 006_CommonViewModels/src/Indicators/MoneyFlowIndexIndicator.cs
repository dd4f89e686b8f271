/*
 * Computes the money flow index for each bar by rescanning the last Periods bars. Each bar's
 * typical price times its tick volume counts as positive flow when the typical price rose from the
 * bar before, and as negative flow when it fell. The ratio of the two sums then maps onto 0 to 100
 * like an RSI.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// A volume-weighted RSI of the typical price over Periods bars.
    /// </summary>
    [Indicator("Money Flow Index", IsOverlay = false)]
    [Group(IndicatorGroupType.Volume)]
    [ShortName("MFI")]
    [Levels(20, 80)]
    [System.Runtime.InteropServices.Guid("6e1f63bf-dc57-48b9-a444-dee09335a0a1")]
    public class MoneyFlowIndexIndicator : Indicator, MoneyFlowIndex
    {
        [Parameter("Periods", DefaultValue = 14, MinValue = 1)]
        public int Periods { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        public override void Calculate(int index)
        {
            double positive = 0, negative = 0;
            // The window runs from index - Periods + 1 through index, and each bar is compared
            // with the one before it. When bar 0 lies in the window, its NaN predecessor makes the
            // result NaN, so the first value comes at index equal to Periods.
            for (var i = index - Periods + 1; i <= index; i++)
            {
                var typical = TypicalPrice(i);
                var previous = TypicalPrice(i - 1);
                var moneyFlow = typical * Bars.TickVolumes[i];
                if (typical > previous)
                {
                    positive += moneyFlow;
                }
                else if (typical < previous)
                {
                    negative += moneyFlow;
                }
                else if (double.IsNaN(typical) || double.IsNaN(previous))
                {
                    // Comparisons with NaN are false, so a NaN typical price falls through both
                    // branches above and lands here, making the whole result NaN. An unchanged
                    // typical price adds to neither sum.
                    Result[index] = double.NaN;
                    return;
                }
            }

            // With no negative flow the value is 100, and that also covers a window with no flow
            // at all. Example: positive 300 and negative 100 give 100 - 100 / (1 + 3) = 75.
            Result[index] = negative == 0 ? 100 : 100 - 100 / (1 + positive / negative);
        }

        private double TypicalPrice(int index)
        {
            return index < 0 ? double.NaN : (Bars.HighPrices[index] + Bars.LowPrices[index] + Bars.ClosePrices[index]) / 3;
        }
    }
}
