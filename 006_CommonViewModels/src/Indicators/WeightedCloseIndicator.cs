/*
 * Computes one price per bar that counts the close twice and the high and low once each, then
 * divides by 4. High 12, low 8 and close 11 give (12 + 8 + 22) / 4 = 10.5. No bar depends on
 * another.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// (high + low + 2 * close) / 4 of each bar.
    /// </summary>
    [Indicator("Weighted Close", IsOverlay = true)]
    [Group(IndicatorGroupType.Overlays)]
    [ShortName("WC")]
    [System.Runtime.InteropServices.Guid("9ce6c422-3f4c-4ce0-a99a-82005ae90f78")]
    public class WeightedCloseIndicator : Indicator, WeightedClose
    {
        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        public override void Calculate(int index)
        {
            Result[index] = (Bars.HighPrices[index] + Bars.LowPrices[index] + 2 * Bars.ClosePrices[index]) / 4;
        }
    }
}
