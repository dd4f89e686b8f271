/*
 * Calculate runs once per bar index and reads Result[index - 1], so each value builds on the one
 * before it and bars must be calculated in ascending order. A NaN previous value restarts the
 * average at the current source value.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// Each value moves toward the source by 2 / (Periods + 1) of the gap; it starts at the first source value.
    /// </summary>
    [Indicator("Exponential Moving Average", IsOverlay = true)]
    [Group(IndicatorGroupType.Trend)]
    [ShortName("EMA")]
    [System.Runtime.InteropServices.Guid("bf6f79b1-1e01-4346-b791-7f228ab35164")]
    public class ExponentialMovingAverageIndicator : Indicator, ExponentialMovingAverage
    {
        [Parameter("Source")]
        public DataSeries Source { get; set; }

        [Parameter("Periods", DefaultValue = 14, MinValue = 1)]
        public int Periods { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        public override void Calculate(int index)
        {
            var previous = Result[index - 1];
            var value = Source[index];
            // With Periods 14 the factor is 2 / 15. A previous value of 100 and a source of 115
            // give 100 + 15 × 2 / 15 = 102.
            Result[index] = double.IsNaN(previous) ? value : previous + 2.0 / (Periods + 1) * (value - previous);
        }
    }
}
