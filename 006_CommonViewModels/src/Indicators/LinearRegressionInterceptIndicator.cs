/*
 * Fits a least-squares line to the last Periods values of Source on every call and outputs only
 * its intercept. No state is kept between calls, so any bar can be recomputed on its own.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// Where the least-squares line through the last Periods values starts.
    /// </summary>
    [Indicator("Linear Regression Intercept", IsOverlay = false)]
    [Group(IndicatorGroupType.Oscillators)]
    [ShortName("LRI")]
    [System.Runtime.InteropServices.Guid("9fc1d190-8204-45e1-8285-b7425e9a2969")]
    public class LinearRegressionInterceptIndicator : Indicator, LinearRegressionIntercept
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
            // Example: the values 1, 2, 3 fit a line of slope 1, and the output is where that line
            // starts as IndicatorMath.LinearRegression reports it.
            Result[index] = intercept;
        }
    }
}
