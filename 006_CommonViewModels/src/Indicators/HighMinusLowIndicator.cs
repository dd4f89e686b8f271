/*
 * Outputs each bar's high minus its low, with no smoothing and no state kept between calls.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// The range of each bar.
    /// </summary>
    [Indicator("High Minus Low", IsOverlay = false)]
    [Group(IndicatorGroupType.Volatility)]
    [ShortName("HML")]
    [System.Runtime.InteropServices.Guid("d840a6c5-a08c-41cd-950c-c0b8cd80efe6")]
    public class HighMinusLowIndicator : Indicator, HighMinusLow
    {
        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        public override void Calculate(int index)
        {
            // Example: a high of 1.2050 and a low of 1.2010 give 0.0040.
            Result[index] = Bars.HighPrices[index] - Bars.LowPrices[index];
        }
    }
}
