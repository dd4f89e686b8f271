/*
 * Plots, at each bar, the average of Source over the Periods values ending at that bar, computed
 * by IndicatorMath.Average.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// The mean of the last Periods values.
    /// </summary>
    [Indicator("Simple Moving Average", IsOverlay = true)]
    [Group(IndicatorGroupType.Trend)]
    [ShortName("SMA")]
    [System.Runtime.InteropServices.Guid("f73d7d03-46be-4ca9-97b1-e3afbabbf292")]
    public class SimpleMovingAverageIndicator : Indicator, SimpleMovingAverage
    {
        [Parameter("Source")]
        public DataSeries Source { get; set; }

        [Parameter("Periods", DefaultValue = 14, MinValue = 1)]
        public int Periods { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        public override void Calculate(int index)
        {
            // The value comes straight from the source window and never reads earlier results, so
            // bars need not be calculated in sequence.
            Result[index] = IndicatorMath.Average(Source, index, Periods);
        }
    }
}
