/*
 * Static helpers that indicators call from Calculate. Each reads only the values it is given and
 * keeps no state between calls. The window helpers read the periods values ending at index.
 * Average builds on Sum, and callers pass that average as the mean of StandardDeviation over the
 * same window, as the volatility indicator does. TrueRange and SwingIndex read the bars rather
 * than a series.
 */
using System;
using dorlaTor.API;

namespace Common.Indicators
{
    /// <summary>
    /// Window calculations over the periods ending at an index. A window reaching before the first
    /// value reads NaN there, so the result is NaN until enough values exist.
    /// </summary>
    internal static class IndicatorMath
    {
        public static double Sum(DataSeries series, int index, int periods)
        {
            var sum = 0.0;
            // The window runs from index - periods + 1 to index. For index 10 and periods 3 it
            // reads 8, 9 and 10. A single NaN in it makes the sum, and so the average, NaN.
            for (var i = index - periods + 1; i <= index; i++)
            {
                sum += series[i];
            }

            return sum;
        }

        public static double Average(DataSeries series, int index, int periods)
        {
            // Divides by periods rather than by the number of values read, so a partly filled
            // window is not averaged over fewer values.
            return Sum(series, index, periods) / periods;
        }

        public static double Highest(DataSeries series, int index, int periods)
        {
            var result = double.NaN;
            for (var i = index - periods + 1; i <= index; i++)
            {
                var value = series[i];
                // One NaN in the window makes the extreme NaN instead of being skipped, so a
                // partly filled window gives no result.
                if (double.IsNaN(value))
                {
                    return double.NaN;
                }

                // Result starts as NaN, so the first value seeds it. With periods 0 the loop is
                // empty and NaN is returned.
                if (double.IsNaN(result) || value > result)
                {
                    result = value;
                }
            }

            return result;
        }

        public static double Lowest(DataSeries series, int index, int periods)
        {
            var result = double.NaN;
            for (var i = index - periods + 1; i <= index; i++)
            {
                var value = series[i];
                if (double.IsNaN(value))
                {
                    return double.NaN;
                }

                if (double.IsNaN(result) || value < result)
                {
                    result = value;
                }
            }

            return result;
        }

        /// <summary>
        /// Population standard deviation of the window around the given mean.
        /// </summary>
        public static double StandardDeviation(DataSeries series, int index, int periods, double mean)
        {
            var sum = 0.0;
            for (var i = index - periods + 1; i <= index; i++)
            {
                var deviation = series[i] - mean;
                sum += deviation * deviation;
            }

            // Divides by periods, not periods - 1. Values 1 and 3 with mean 2 give squared
            // deviations 1 and 1, and sqrt(2 / 2) = 1.
            return Math.Sqrt(sum / periods);
        }

        /// <summary>
        /// Least-squares line through the window, with x = 0 at its first value and x = periods - 1
        /// at the index; rSquared is the share of the variance the line explains.
        /// </summary>
        public static void LinearRegression(DataSeries series, int index, int periods,
            out double slope, out double intercept, out double rSquared)
        {
            double sumX = 0, sumY = 0, sumXy = 0, sumXx = 0, sumYy = 0;
            for (var x = 0; x < periods; x++)
            {
                var y = series[index - periods + 1 + x];
                sumX += x;
                sumY += y;
                sumXy += x * y;
                sumXx += x * x;
                sumYy += y * y;
            }

            var n = (double) periods;
            // This is zero only when x does not vary, as with periods 1; then slope falls back to
            // 0 and intercept to the single value. For y = 1, 2, 3 the sums are x 3, y 6, xy 8 and
            // xx 5. The denominator is 15 - 9 = 6, the slope is (24 - 18) / 6 = 1, and the
            // intercept is (6 - 3) / 3 = 1.
            var denominator = n * sumXx - sumX * sumX;
            slope = denominator == 0 ? 0 : (n * sumXy - sumX * sumY) / denominator;
            intercept = (sumY - slope * sumX) / n;

            var correlationDenominator = Math.Sqrt(denominator * (n * sumYy - sumY * sumY));
            // A flat window has no y variance, so the denominator is 0 and rSquared comes out 0.
            var correlation = correlationDenominator == 0 ? 0 : (n * sumXy - sumX * sumY) / correlationDenominator;
            rSquared = double.IsNaN(sumY) ? double.NaN : correlation * correlation;
        }

        /// <summary>
        /// The greatest of high minus low, high minus previous close and previous close minus low.
        /// </summary>
        public static double TrueRange(Bars bars, int index)
        {
            var high = bars.HighPrices[index];
            var low = bars.LowPrices[index];
            if (index == 0)
            {
                // The first bar has no previous close, so only its own range counts.
                return high - low;
            }

            var previousClose = bars.ClosePrices[index - 1];
            // Stretching the range to the previous close picks the largest of the three spans.
            // High 10, low 8 and previous close 12 give 12 - 8 = 4.
            return Math.Max(high, previousClose) - Math.Min(low, previousClose);
        }

        /// <summary>
        /// Wilder's swing index of the bar at index against the bar before it, for a limit move
        /// of limitMoveValue.
        /// </summary>
        public static double SwingIndex(Bars bars, int index, int limitMoveValue)
        {
            if (index == 0)
            {
                return 0;
            }

            var open = bars.OpenPrices[index];
            var high = bars.HighPrices[index];
            var low = bars.LowPrices[index];
            var close = bars.ClosePrices[index];
            var previousOpen = bars.OpenPrices[index - 1];
            var previousClose = bars.ClosePrices[index - 1];

            var highToPreviousClose = Math.Abs(high - previousClose);
            var lowToPreviousClose = Math.Abs(low - previousClose);
            var highToLow = high - low;
            var previousCloseToOpen = Math.Abs(previousClose - previousOpen);

            double range;
            // The largest distance picks the formula. On a tie the earlier branch wins.
            if (highToPreviousClose >= lowToPreviousClose && highToPreviousClose >= highToLow)
            {
                range = highToPreviousClose - 0.5 * lowToPreviousClose + 0.25 * previousCloseToOpen;
            }
            else if (lowToPreviousClose >= highToPreviousClose && lowToPreviousClose >= highToLow)
            {
                range = lowToPreviousClose - 0.5 * highToPreviousClose + 0.25 * previousCloseToOpen;
            }
            else
            {
                range = highToLow + 0.25 * previousCloseToOpen;
            }

            // Avoids dividing by zero in the final formula; both cases give a swing of 0.
            if (range == 0 || limitMoveValue == 0)
            {
                return 0;
            }

            var k = Math.Max(highToPreviousClose, lowToPreviousClose);
            var change = close - previousClose + 0.5 * (close - open) + 0.25 * (previousClose - previousOpen);
            return 50 * change / range * k / limitMoveValue;
        }
    }
}
