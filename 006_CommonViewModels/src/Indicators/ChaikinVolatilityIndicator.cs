/*
 * Measures how fast the average high-low range grows. Each bar's range goes into _highMinusLow, a
 * moving average smooths it, and the result is the percent change of that average against its
 * value RateOfChange bars earlier. The bar's range must be stored before the average is calculated
 * for the same index.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// Percent change over RateOfChange bars of the average high-low range.
    /// </summary>
    [Indicator("Chaikin Volatility", IsOverlay = false)]
    [Group(IndicatorGroupType.Volatility)]
    [ShortName("CV")]
    [System.Runtime.InteropServices.Guid("4c713202-4fad-473e-9e5e-27d18ca254e6")]
    public class ChaikinVolatilityIndicator : Indicator, ChaikinVolatility
    {
        [Parameter("Periods", DefaultValue = 14, MinValue = 1)]
        public int Periods { get; set; }

        [Parameter("Rate of Change", DefaultValue = 10, MinValue = 1)]
        public int RateOfChange { get; set; }

        [Parameter("MA Type", DefaultValue = MovingAverageType.Exponential)]
        public MovingAverageType MaType { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        private readonly CalculationSeries _highMinusLow = new CalculationSeries();
        private InnerIndicator _average;

        public override void Calculate(int index)
        {
            if (_average == null)
            {
                _average = MovingAverages.Create(MaType, _highMinusLow, Periods);
            }

            _highMinusLow[index] = Bars.HighPrices[index] - Bars.LowPrices[index];
            var average = _average.Calculate(index);
            // Reads the average's own Result series, so the past value is one that an earlier call
            // computed.
            var past = _average.Result[index - RateOfChange];
            // Example: an average of 1.2 now and 1.0 RateOfChange bars ago gives (1.2 - 1.0) / 1.0
            // * 100 = 20.
            Result[index] = (average - past) / past * 100;
        }
    }
}
