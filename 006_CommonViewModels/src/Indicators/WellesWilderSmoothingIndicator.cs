using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// Wilder's running average: it starts with the mean of the first Periods values, then moves 1 / Periods of the way to each new value.
    /// </summary>
    [Indicator("Welles Wilder Smoothing", IsOverlay = true)]
    [Group(IndicatorGroupType.Trend)]
    [ShortName("WWS")]
    [System.Runtime.InteropServices.Guid("76ac3088-c60c-4b36-9312-c45e459f3eb1")]
    public class WellesWilderSmoothingIndicator : Indicator, WellesWilderSmoothing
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
            Result[index] = double.IsNaN(previous)
                ? IndicatorMath.Average(Source, index, Periods)
                : previous + (Source[index] - previous) / Periods;
        }
    }
}
