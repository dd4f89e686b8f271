using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// The levels of the last high and low fractals.
    /// </summary>
    [Indicator("Fractal Chaos Bands", IsOverlay = true)]
    [Group(IndicatorGroupType.Overlays)]
    [ShortName("FCB")]
    [System.Runtime.InteropServices.Guid("6ba25916-4f0c-497b-9019-2ed471dbfe6a")]
    public class FractalChaosBandsIndicator : Indicator, FractalChaosBands
    {
        [Output("High")]
        public IndicatorDataSeries High { get; set; }

        [Output("Low")]
        public IndicatorDataSeries Low { get; set; }

        public override void Calculate(int index)
        {
            // A fractal is the middle of five bars whose high (low) beats the two on each side; it
            // is known two bars later and holds until the next one.
            var middle = index - 2;
            var isHighFractal = middle >= 2;
            var isLowFractal = middle >= 2;
            for (var i = middle - 2; isHighFractal && i <= index; i++)
            {
                if (i != middle && Bars.HighPrices[i] >= Bars.HighPrices[middle])
                {
                    isHighFractal = false;
                }
            }

            for (var i = middle - 2; isLowFractal && i <= index; i++)
            {
                if (i != middle && Bars.LowPrices[i] <= Bars.LowPrices[middle])
                {
                    isLowFractal = false;
                }
            }

            High[index] = isHighFractal ? Bars.HighPrices[middle] : High[index - 1];
            Low[index] = isLowFractal ? Bars.LowPrices[middle] : Low[index - 1];
        }
    }
}
