/*
 * Fits a least-squares line through the last Periods source values on each bar and plots that
 * line's value at the window's last position.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// The end point of the least-squares line through the last Periods values.
    /// </summary>
    [Indicator("Time Series Moving Average", IsOverlay = true)]
    [Group(IndicatorGroupType.Trend)]
    [ShortName("TSMA")]
    [System.Runtime.InteropServices.Guid("d41ebae3-df97-41d0-a2db-1c79dea67a69")]
    public class TimeSeriesMovingAverageIndicator : Indicator, TimeSeriesMovingAverage
    {
        [Parameter("Source")]
        public DataSeries Source { get; set; }

        [Parameter("Periods", DefaultValue = 14, MinValue = 1)]
        public int Periods { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        public override void Calculate(int index)
        {
            IndicatorMath.LinearRegression(Source, index, Periods, out var slope, out var intercept, out _);
            // The regression's third output is discarded. The line is evaluated at Periods - 1,
            // the last position when the fit numbers the oldest value 0. Example: slope 0.5,
            // intercept 100 and Periods 14 give 106.5.
            Result[index] = intercept + slope * (Periods - 1);
        }
    }
}
