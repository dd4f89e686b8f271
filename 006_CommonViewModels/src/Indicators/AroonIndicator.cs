/*
 * Scans each bar together with its Periods earlier bars to find how many bars ago the highest high
 * and the lowest low occurred. It then scales those counts to 0 to 100.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// How recent the highest high and lowest low of the last Periods bars are: 100 for the current bar, 0 for Periods bars ago.
    /// </summary>
    [Indicator("Aroon", IsOverlay = false)]
    [Group(IndicatorGroupType.Trend)]
    [ShortName("Aroon")]
    [System.Runtime.InteropServices.Guid("ddaf45d2-b867-4f5c-97e3-5bf49c52f5c4")]
    public class AroonIndicator : Indicator, Aroon
    {
        [Parameter("Periods", DefaultValue = 25, MinValue = 1)]
        public int Periods { get; set; }

        [Output("Up")]
        public IndicatorDataSeries Up { get; set; }

        [Output("Down")]
        public IndicatorDataSeries Down { get; set; }

        public override void Calculate(int index)
        {
            // Each value needs Periods earlier bars, so the first Periods bars output NaN.
            if (index < Periods)
            {
                Up[index] = double.NaN;
                Down[index] = double.NaN;
                return;
            }

            int highestAgo = 0, lowestAgo = 0;
            for (var ago = 1; ago <= Periods; ago++)
            {
                // The comparisons are strict, so on a tie the more recent bar is kept.
                if (Bars.HighPrices[index - ago] > Bars.HighPrices[index - highestAgo])
                {
                    highestAgo = ago;
                }

                if (Bars.LowPrices[index - ago] < Bars.LowPrices[index - lowestAgo])
                {
                    lowestAgo = ago;
                }
            }

            // For example, with Periods 25 and the highest high 5 bars ago, Up is 100 × 20 / 25 =
            // 80.
            Up[index] = 100.0 * (Periods - highestAgo) / Periods;
            Down[index] = 100.0 * (Periods - lowestAgo) / Periods;
        }
    }
}
