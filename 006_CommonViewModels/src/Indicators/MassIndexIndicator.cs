/*
 * Computes the Mass Index from each bar's range. The range feeds a 9-bar exponential average, and
 * that average's Result series feeds a second 9-bar exponential average. Their ratio is stored for
 * each bar and summed over the last Periods bars.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// The sum over Periods bars of the ratio of the 9-bar exponential average of the range to its own average.
    /// </summary>
    [Indicator("Mass Index", IsOverlay = false)]
    [Group(IndicatorGroupType.Volatility)]
    [ShortName("MI")]
    [System.Runtime.InteropServices.Guid("c00c972f-492e-4fe2-9ec2-ac9f5c6f38d1")]
    public class MassIndexIndicator : Indicator, MassIndex
    {
        [Parameter("Periods", DefaultValue = 9, MinValue = 1)]
        public int Periods { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        private readonly CalculationSeries _range = new CalculationSeries();
        private readonly CalculationSeries _ratio = new CalculationSeries();
        private InnerIndicator _single;
        private InnerIndicator _double;

        public override void Calculate(int index)
        {
            if (_double == null)
            {
                _single = MovingAverages.Create(MovingAverageType.Exponential, _range, 9);
                // Reads the first average's Result, so _single must be calculated before _double
                // for each index.
                _double = MovingAverages.Create(MovingAverageType.Exponential, _single.Result, 9);
            }

            _range[index] = Bars.HighPrices[index] - Bars.LowPrices[index];
            var single = _single.Calculate(index);
            var doubled = _double.Calculate(index);
            // A zero double average gives a ratio of 0 instead of a division by zero. Example:
            // single 1.1 over double 1.0 gives 1.1.
            _ratio[index] = doubled == 0 ? 0 : single / doubled;
            Result[index] = IndicatorMath.Sum(_ratio, index, Periods);
        }
    }
}
