/*
 * Fits a least-squares line to the last Periods values of Source through
 * IndicatorMath.LinearRegression. It outputs that line evaluated Periods steps from its intercept,
 * with no state kept between calls.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// The least-squares line through the last Periods values, carried one bar ahead.
    /// </summary>
    [Indicator("Linear Regression Forecast", IsOverlay = true)]
    [Group(IndicatorGroupType.Trend)]
    [ShortName("LRF")]
    [System.Runtime.InteropServices.Guid("29831555-9242-4d71-be7d-7a1a5ca0a74b")]
    public class LinearRegressionForecastIndicator : Indicator, LinearRegressionForecast
    {
        [Parameter("Source")]
        public DataSeries Source { get; set; }

        [Parameter("Periods", DefaultValue = 9, MinValue = 1)]
        public int Periods { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        public override void Calculate(int index)
        {
            IndicatorMath.LinearRegression(Source, index, Periods, out var slope, out var intercept, out var rSquared);
            // Example: intercept 10, slope 0.5 and Periods 9 give 10 + 4.5 = 14.5.
            Result[index] = intercept + slope * Periods;
        }
    }
}
