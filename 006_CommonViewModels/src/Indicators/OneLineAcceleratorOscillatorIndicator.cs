/*
 * Produces the accelerator oscillator in one pass per bar. The bar midpoint is stored, and the
 * awesome oscillator is derived from its 5- and 34-bar averages and stored too. The result is that
 * awesome value minus the 5-bar average of the awesome series.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// The awesome oscillator minus its 5-bar average, as one histogram.
    /// </summary>
    [Indicator("Accelerator Oscillator", IsOverlay = false)]
    [Group(IndicatorGroupType.Oscillators)]
    [ShortName("AC")]
    [System.Runtime.InteropServices.Guid("bf55ffcb-dd21-45d0-a0f9-4e97af9d3755")]
    public class OneLineAcceleratorOscillatorIndicator : Indicator, AcceleratorOscillator
    {
        [Output("Main", IsHistogram = true)]
        public IndicatorDataSeries Result { get; set; }

        private readonly CalculationSeries _median = new CalculationSeries();
        private readonly CalculationSeries _awesome = new CalculationSeries();

        public override void Calculate(int index)
        {
            // Both private series are written at index before they are averaged, because every
            // average window ends at and includes the current bar.
            _median[index] = (Bars.HighPrices[index] + Bars.LowPrices[index]) / 2;
            _awesome[index] = IndicatorMath.Average(_median, index, 5) - IndicatorMath.Average(_median, index, 34);
            Result[index] = _awesome[index] - IndicatorMath.Average(_awesome, index, 5);
        }
    }
}
