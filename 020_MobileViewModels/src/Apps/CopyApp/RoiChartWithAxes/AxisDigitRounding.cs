/*
 * Computes padded chart axis bounds. Each bound moves outward by a tenth of the data range and is
 * truncated to a multiple of 5 (for ranges under 50) or 10. It is then stepped further out until
 * at least half that padding separates it from the data. A zero range is treated as 1.
 */
using System;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes
{
    public static class AxisDigitRounding
    {
        /// <summary>
        /// Truncates toward zero, then drops the remainder by integer division. Examples: 17.8 with
        /// interval 5 gives 15, and -17.8 gives -15. The checked context throws OverflowException
        /// when value is outside the int range.
        /// </summary>
        private static double CeilingTo(double value, int interval)
        {
            int intValue = checked((int) value);
            return checked(intValue / interval * interval);
        }

        /// <summary>
        /// Example: min 0, max 20 gives a padding of 2 and a step of 5. The truncated start of -2
        /// gives 0; since -1 &lt; 0, it steps down to -5, and the result is -5.
        /// </summary>
        public static double RoundMinValueByTenPercent(double min, double max)
        {
            double difference = max - min;
            if (difference == 0)
            {
                difference = 1;
            }

            double tenPercent = difference / 10;

            double halfTenPercent = tenPercent / 2;
            double value = min - tenPercent;
            int rounding = Math.Abs(tenPercent) < 5 ? 5 : 10;

            double result = CeilingTo(value, rounding);
            while (min - halfTenPercent < result)
            {
                result -= rounding;
            }

            return result;
        }

        /// <summary>
        /// Example: min 0, max 20 gives a start of 22, truncated to 20. Since 21 &gt; 20, it steps
        /// up to 25, and the result is 25.
        /// </summary>
        public static double RoundMaxValueByTenPercent(double min, double max)
        {
            double difference = max - min;
            if (difference == 0)
            {
                difference = 1;
            }

            double tenPercent = difference / 10;

            double halfTenPercent = tenPercent / 2;
            double value = max + tenPercent;
            int rounding = Math.Abs(tenPercent) < 5 ? 5 : 10;

            double result = CeilingTo(value, rounding);
            while (max + halfTenPercent > result)
            {
                result += rounding;
            }

            return result;
        }
    }
}
