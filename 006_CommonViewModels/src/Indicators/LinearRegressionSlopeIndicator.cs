/*
 * Fits a least-squares line to the last Periods values of Source and outputs its slope, the change
 * per bar of the fitted line. No state is kept between calls.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// The slope per bar of the least-squares line through the last Periods values.
    /// </summary>
    [Indicator("Linear Regression Slope", IsOverlay = false)]
    [Group(IndicatorGroupType.Oscillators)]
    [ShortName("LRS")]
    [System.Runtime.InteropServices.Guid("0d5c74ad-bfd4-493c-86f1-2c46bc371dd8")]
    public class LinearRegressionSlopeIndicator : Indicator, LinearRegressionSlope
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
            // Example: the values 10, 12, 14 fit a line of slope 2, and a falling series gives a
            // negative slope.
            Result[index] = slope;
        }
    }
}
