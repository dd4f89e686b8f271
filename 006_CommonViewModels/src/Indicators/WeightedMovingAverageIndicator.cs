/*
 * Computes a linearly weighted average of Source over the last Periods bars, with the newest bar
 * weighted most.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// The last Periods values weighted Periods, Periods - 1, ..., 1 from the newest.
    /// </summary>
    [Indicator("Weighted Moving Average", IsOverlay = true)]
    [Group(IndicatorGroupType.Trend)]
    [ShortName("WMA")]
    [System.Runtime.InteropServices.Guid("37b4703b-03d6-4784-a087-47f0d28fbcd5")]
    public class WeightedMovingAverageIndicator : Indicator, WeightedMovingAverage
    {
        [Parameter("Source")]
        public DataSeries Source { get; set; }

        [Parameter("Periods", DefaultValue = 14, MinValue = 1)]
        public int Periods { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        public override void Calculate(int index)
        {
            var sum = 0.0;
            for (var i = 0; i < Periods; i++)
            {
                // i counts back from the newest bar, so weight Periods goes to index and weight 1
                // goes to index - Periods + 1.
                sum += (Periods - i) * Source[index - i];
            }

            // Divides by the weight total 1 + ... + Periods. With Periods 3 over values 1, 2, 3
            // (oldest first), the result is (3·3 + 2·2 + 1·1) / 6 = 14 / 6 ≈ 2.33.
            Result[index] = sum / (Periods * (Periods + 1) / 2.0);
        }
    }
}
