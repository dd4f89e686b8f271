/*
 * Tracks Wilder's stop-and-reverse state across bars in three private series (direction, extreme
 * point and acceleration factor) alongside the plotted SAR. Each bar reads the previous bar's
 * state and projects a new SAR toward the extreme point. It then either reverses or extends the
 * trend and writes all four values back for the next bar, so bars must be calculated in order from
 * 0.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// Wilder's stop and reverse: a stop that follows the trend faster with each new extreme and flips when the price crosses it.
    /// </summary>
    [Indicator("Parabolic SAR", IsOverlay = true)]
    [Group(IndicatorGroupType.Trend)]
    [ShortName("PSAR")]
    [System.Runtime.InteropServices.Guid("d054e8be-c9c7-4115-b251-ef59c1c5cbda")]
    public class ParabolicSARIndicator : Indicator, ParabolicSAR
    {
        [Parameter("Min AF", DefaultValue = 0.02, MinValue = 0, Step = 0.01)]
        public double MinAf { get; set; }

        [Parameter("Max AF", DefaultValue = 0.2, MinValue = 0, Step = 0.01)]
        public double MaxAf { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        /// <summary>
        /// Holds 1 for a rising trend and 0 for a falling one, because the series stores doubles;
        /// the direction is read back with a greater-than-zero test.
        /// </summary>
        private readonly CalculationSeries _isLong = new CalculationSeries();
        private readonly CalculationSeries _extremePoint = new CalculationSeries();
        private readonly CalculationSeries _accelerationFactor = new CalculationSeries();

        public override void Calculate(int index)
        {
            var high = Bars.HighPrices[index];
            var low = Bars.LowPrices[index];
            if (index == 0)
            {
                // The first bar starts a rising trend from its low.
                _isLong[index] = 1;
                _extremePoint[index] = high;
                _accelerationFactor[index] = MinAf;
                Result[index] = low;
                return;
            }

            var isLong = _isLong[index - 1] > 0;
            var extremePoint = _extremePoint[index - 1];
            var accelerationFactor = _accelerationFactor[index - 1];
            // The stop moves the fraction AF of the gap toward the extreme point. Example:
            // previous SAR 100, extreme 110 and AF 0.02 give 100.2.
            var sar = Result[index - 1] + accelerationFactor * (extremePoint - Result[index - 1]);

            // In a rising trend, a low under the projected SAR reverses the trend. The SAR jumps
            // to the old extreme high, the extreme restarts at this bar's low, and AF resets to
            // MinAf. The falling case below mirrors this with highs.
            if (isLong && low < sar)
            {
                isLong = false;
                sar = extremePoint;
                extremePoint = low;
                accelerationFactor = MinAf;
            }
            else if (!isLong && high > sar)
            {
                isLong = true;
                sar = extremePoint;
                extremePoint = high;
                accelerationFactor = MinAf;
            }
            else if (isLong ? high > extremePoint : low < extremePoint)
            {
                // On a bar that makes a new extreme without reversing, AF grows by MinAf up to
                // MaxAf. This bar's SAR already used the old AF, so the increase first shows on
                // the next bar. Example: with the default 0.02 step, AF reaches 0.2 after nine new
                // extremes.
                extremePoint = isLong ? high : low;
                accelerationFactor = Math.Min(MaxAf, accelerationFactor + MinAf);
            }

            _isLong[index] = isLong ? 1 : 0;
            _extremePoint[index] = extremePoint;
            _accelerationFactor[index] = accelerationFactor;
            Result[index] = sar;
        }
    }
}
