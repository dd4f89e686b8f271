/*
 * Computes an exponential average whose step size follows trend quality. Each bar moves the
 * previous result toward the current value by the usual 2 / (Periods + 1) step, scaled by how well
 * a linear regression fits the last Periods values. The first bar seeds the series with the raw
 * value.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// An exponential average whose speed follows how well a straight line fits the last Periods values: full speed at an R-squared of R2Scale or more.
    /// </summary>
    [Indicator("Vidya", IsOverlay = true)]
    [Group(IndicatorGroupType.Trend)]
    [ShortName("VIDYA")]
    [System.Runtime.InteropServices.Guid("7bab1646-b9f4-47fe-980e-371e375259a5")]
    public class VidyaIndicator : Indicator, Vidya
    {
        [Parameter("Source")]
        public DataSeries Source { get; set; }

        [Parameter("Periods", DefaultValue = 14, MinValue = 1)]
        public int Periods { get; set; }

        [Parameter("Sigma", DefaultValue = 0.65, MinValue = 0.1, MaxValue = 0.95, Step = 0.05)]
        public double R2Scale { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        public override void Calculate(int index)
        {
            var previous = Result[index - 1];
            var value = Source[index];
            // A NaN previous result, on the first bar or after any gap, restarts the average at
            // the current value instead of spreading NaN.
            if (double.IsNaN(previous))
            {
                Result[index] = value;
                return;
            }

            IndicatorMath.LinearRegression(Source, index, Periods, out _, out _, out var rSquared);
            // With R2Scale 0.65, an rSquared of 0.325 gives a factor of 0.5, which halves the
            // step. A NaN fit, or a scale of zero or less, gives factor 0, so the average holds at
            // its previous value.
            var factor = double.IsNaN(rSquared) || R2Scale <= 0 ? 0 : Math.Min(1, rSquared / R2Scale);
            Result[index] = previous + 2.0 / (Periods + 1) * factor * (value - previous);
        }
    }
}
