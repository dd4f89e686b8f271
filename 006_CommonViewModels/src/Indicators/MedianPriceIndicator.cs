/*
 * Outputs the midpoint of each bar's high and low, computed on each call with no stored state.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// (high + low) / 2 of each bar.
    /// </summary>
    [Indicator("Median Price", IsOverlay = true)]
    [Group(IndicatorGroupType.Overlays)]
    [ShortName("MP")]
    [System.Runtime.InteropServices.Guid("f70f3ef0-1873-4ed3-a903-ace3e4734f63")]
    public class MedianPriceIndicator : Indicator, MedianPrice
    {
        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        public override void Calculate(int index)
        {
            // Example: a high of 1.10 and a low of 1.00 give 1.05.
            Result[index] = (Bars.HighPrices[index] + Bars.LowPrices[index]) / 2;
        }
    }
}
