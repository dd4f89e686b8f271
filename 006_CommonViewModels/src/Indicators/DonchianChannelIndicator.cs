/*
 * Builds a price channel from the highest high and the lowest low over the last Periods bars, plus
 * their midpoint. Every value is recomputed on each call, with no state kept between calls.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// The highest high and lowest low of the last Periods bars, with the middle between them.
    /// </summary>
    [Indicator("Donchian Channel", IsOverlay = true)]
    [Group(IndicatorGroupType.Volatility)]
    [ShortName("DC")]
    [System.Runtime.InteropServices.Guid("bec72b13-9a60-4388-8f37-4f91686531bf")]
    public class DonchianChannelIndicator : Indicator, DonchianChannel
    {
        [Parameter("Periods", DefaultValue = 20, MinValue = 1)]
        public int Periods { get; set; }

        [Output("Upper")]
        public IndicatorDataSeries Top { get; set; }

        [Output("Middle")]
        public IndicatorDataSeries Middle { get; set; }

        [Output("Lower")]
        public IndicatorDataSeries Bottom { get; set; }

        public override void Calculate(int index)
        {
            // Highs and lows come from separate series, so top and bottom can come from different
            // bars of the window.
            var top = IndicatorMath.Highest(Bars.HighPrices, index, Periods);
            var bottom = IndicatorMath.Lowest(Bars.LowPrices, index, Periods);
            Top[index] = top;
            Bottom[index] = bottom;
            // Example: a top of 110 and a bottom of 90 give a middle of 100.
            Middle[index] = (top + bottom) / 2;
        }
    }
}
