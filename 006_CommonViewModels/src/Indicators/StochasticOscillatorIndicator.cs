/*
 * Computes a raw %K each bar from the highest high and lowest low of the last KPeriods bars, then
 * smooths it in a chain. One moving average over KSlowing gives %K, and a second average of that
 * %K series over DPeriods gives %D. Both averages are created on the first call from the
 * parameters in effect then.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// Where the close lies in the high-low range of the last KPeriods bars, smoothed (%K), with its average (%D).
    /// </summary>
    [Indicator("Stochastic Oscillator", IsOverlay = false)]
    [Group(IndicatorGroupType.Oscillators)]
    [ShortName("SO")]
    [Levels(20, 80)]
    [System.Runtime.InteropServices.Guid("5227eb65-27c2-462a-8ad8-c7aa2d3614ca")]
    public class StochasticOscillatorIndicator : Indicator, StochasticOscillator
    {
        [Parameter("%K Periods", DefaultValue = 9, MinValue = 1)]
        public int KPeriods { get; set; }

        [Parameter("%K Slowing", DefaultValue = 3, MinValue = 1)]
        public int KSlowing { get; set; }

        [Parameter("%D Periods", DefaultValue = 9, MinValue = 1)]
        public int DPeriods { get; set; }

        [Parameter("MA Type", DefaultValue = MovingAverageType.Simple)]
        public MovingAverageType MaType { get; set; }

        [Output("%K")]
        public IndicatorDataSeries PercentK { get; set; }

        [Output("%D", LineStyle = Core.Framework.Extension.Chart.LineStyle.Lines)]
        public IndicatorDataSeries PercentD { get; set; }

        private readonly CalculationSeries _fastK = new CalculationSeries();
        private InnerIndicator _percentK;
        private InnerIndicator _percentD;

        public override void Calculate(int index)
        {
            // Only _percentD is tested because both averages are assigned together. _percentK is
            // created first because _percentD is built on its Result.
            if (_percentD == null)
            {
                _percentK = MovingAverages.Create(MaType, _fastK, KSlowing);
                _percentD = MovingAverages.Create(MaType, _percentK.Result, DPeriods);
            }

            var highest = IndicatorMath.Highest(Bars.HighPrices, index, KPeriods);
            var lowest = IndicatorMath.Lowest(Bars.LowPrices, index, KPeriods);
            // A flat range gives 50. Example: high 110, low 90, close 105: 100 * 15 / 20 = 75.
            _fastK[index] = highest == lowest ? 50 : 100 * (Bars.ClosePrices[index] - lowest) / (highest - lowest);
            // The raw value is stored before this call, and %K is advanced before %D, because each
            // stage reads the previous stage at the same index.
            PercentK[index] = _percentK.Calculate(index);
            PercentD[index] = _percentD.Calculate(index);
        }
    }
}
