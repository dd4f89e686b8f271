/*
 * Stores each bar's buying pressure and true range in private series. It divides their sums over
 * three window lengths and blends the three ratios 4:2:1, with weight 4 on Cycle1, onto a scale
 * from 0 to 100.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// Buying pressure against true range over three cycles, weighted 4:2:1 from the shortest.
    /// </summary>
    [Indicator("Ultimate Oscillator", IsOverlay = false)]
    [Group(IndicatorGroupType.Oscillators)]
    [ShortName("UO")]
    [Levels(30, 70)]
    [System.Runtime.InteropServices.Guid("bebfd2cd-c57d-46b7-b52a-91e6076af275")]
    public class UltimateOscillatorIndicator : Indicator, UltimateOscillator
    {
        [Parameter("Cycle 1", DefaultValue = 7, MinValue = 1)]
        public int Cycle1 { get; set; }

        [Parameter("Cycle 2", DefaultValue = 14, MinValue = 1)]
        public int Cycle2 { get; set; }

        [Parameter("Cycle 3", DefaultValue = 28, MinValue = 1)]
        public int Cycle3 { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        private readonly CalculationSeries _buyingPressure = new CalculationSeries();
        private readonly CalculationSeries _trueRange = new CalculationSeries();

        public override void Calculate(int index)
        {
            // Buying pressure is measured from the lower of this bar's low and the previous close,
            // so after a gap up the previous close serves as the floor.
            var low = Math.Min(Bars.LowPrices[index], Bars.ClosePrices[index - 1]);
            _buyingPressure[index] = Bars.ClosePrices[index] - low;
            _trueRange[index] = IndicatorMath.TrueRange(Bars, index);

            // Both series are written at index before summing, because each window ends at the
            // current bar. The weights go to Cycle1, Cycle2 and Cycle3 as given, whatever their
            // relative lengths.
            var average1 = IndicatorMath.Sum(_buyingPressure, index, Cycle1) / IndicatorMath.Sum(_trueRange, index, Cycle1);
            var average2 = IndicatorMath.Sum(_buyingPressure, index, Cycle2) / IndicatorMath.Sum(_trueRange, index, Cycle2);
            var average3 = IndicatorMath.Sum(_buyingPressure, index, Cycle3) / IndicatorMath.Sum(_trueRange, index, Cycle3);
            // Example: ratios 0.6, 0.5 and 0.4 give 100 * (2.4 + 1.0 + 0.4) / 7 ≈ 54.3.
            Result[index] = 100 * (4 * average1 + 2 * average2 + average3) / 7;
        }
    }
}
