/*
 * Plots each bar's typical price, the mean of its high, low and close, with no state kept between
 * bars.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// (high + low + close) / 3 of each bar.
    /// </summary>
    [Indicator("Typical Price", IsOverlay = true)]
    [Group(IndicatorGroupType.Overlays)]
    [ShortName("TP")]
    [System.Runtime.InteropServices.Guid("7e5897df-93c0-4bbd-9ec9-81f11949b765")]
    public class TypicalPriceIndicator : Indicator, TypicalPrice
    {
        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        public override void Calculate(int index)
        {
            // Example: high 12, low 9 and close 11 give 32 / 3 ≈ 10.67.
            Result[index] = (Bars.HighPrices[index] + Bars.LowPrices[index] + Bars.ClosePrices[index]) / 3;
        }
    }
}
