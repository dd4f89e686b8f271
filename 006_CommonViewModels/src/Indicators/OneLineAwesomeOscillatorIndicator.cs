/*
 * Stores each bar's midpoint, (high + low) / 2, in a private series and plots its 5-bar average
 * minus its 34-bar average.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// The 5-bar average of the bar midpoint minus its 34-bar average, as one histogram.
    /// </summary>
    [Indicator("Awesome Oscillator", IsOverlay = false)]
    [Group(IndicatorGroupType.Oscillators)]
    [ShortName("AO")]
    [System.Runtime.InteropServices.Guid("cee20943-a8c1-44a8-930f-52cba4cd3cff")]
    public class OneLineAwesomeOscillatorIndicator : Indicator, AwesomeOscillator
    {
        [Output("Main", IsHistogram = true)]
        public IndicatorDataSeries Result { get; set; }

        private readonly CalculationSeries _median = new CalculationSeries();

        public override void Calculate(int index)
        {
            // The midpoint must be stored before the averages below read it, since both windows
            // end at the current index. Example: a 5-bar average of 101.2 and a 34-bar average of
            // 100.5 plot 0.7.
            _median[index] = (Bars.HighPrices[index] + Bars.LowPrices[index]) / 2;
            Result[index] = IndicatorMath.Average(_median, index, 5) - IndicatorMath.Average(_median, index, 34);
        }
    }
}
