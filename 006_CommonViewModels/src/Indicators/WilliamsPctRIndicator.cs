using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// Where the close lies in the high-low range of the last Periods bars, from -100 (at the low) to 0 (at the high).
    /// </summary>
    [Indicator("Williams %R", IsOverlay = false)]
    [Group(IndicatorGroupType.Oscillators)]
    [ShortName("%R")]
    [Levels(-80, -20)]
    [System.Runtime.InteropServices.Guid("bae8e032-a6dd-4785-894c-52fb4a97ff5a")]
    public class WilliamsPctRIndicator : Indicator, WilliamsPctR
    {
        [Parameter("Periods", DefaultValue = 14, MinValue = 1)]
        public int Periods { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        public override void Calculate(int index)
        {
            var highest = IndicatorMath.Highest(Bars.HighPrices, index, Periods);
            var lowest = IndicatorMath.Lowest(Bars.LowPrices, index, Periods);
            Result[index] = highest == lowest ? 0 : (highest - Bars.ClosePrices[index]) / (highest - lowest) * -100;
        }
    }
}
