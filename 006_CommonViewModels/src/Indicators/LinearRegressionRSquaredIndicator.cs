/*
 * Fits a least-squares line to the last Periods values of Source and outputs how much of their
 * variation the line explains, where 1 means every value lies on it. Nothing is stored between
 * calls.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// How well the least-squares line fits the last Periods values, from 0 to 1.
    /// </summary>
    [Indicator("Linear Regression R Squared", IsOverlay = false)]
    [Group(IndicatorGroupType.Oscillators)]
    [ShortName("LRR2")]
    [System.Runtime.InteropServices.Guid("d6aa090e-612f-46b6-9355-ff41d2972790")]
    public class LinearRegressionRSquaredIndicator : Indicator, LinearRegressionRSquared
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
            // Values that rise by the same step on every bar lie exactly on the line and give 1.
            Result[index] = rSquared;
        }
    }
}
