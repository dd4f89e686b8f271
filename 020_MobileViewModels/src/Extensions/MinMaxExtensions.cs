/*
 * Finds the minimum and maximum of number and date sequences in one pass, and turns a pair of ROI
 * points into rounded axis limits.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Copy.Roi;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;
using Mobile.ViewModels.Chart;

namespace Mobile.ViewModels.Extensions
{
    public static class MinMaxExtensions
    {
        public static MinMax GetMinMax(this IEnumerable<double> enumerable)
        {
            // Seeding with the opposite extremes lets the first value replace both; an empty
            // sequence returns double.MaxValue as min and double.MinValue as max, so min is above
            // max.
            var min = double.MaxValue;
            var max = double.MinValue;

            foreach (var value in enumerable)
            {
                min = Math.Min(min, value);
                max = Math.Max(max, value);
            }

            return new MinMax(min, max);
        }

        public static MinMax<DateTime> GetMinMax(this IEnumerable<DateTime> enumerable)
        {
            // These are the same seeds as the number version, so an empty sequence gives
            // DateTime.MaxValue as min and DateTime.MinValue as max.
            var min = DateTime.MaxValue;
            var max = DateTime.MinValue;

            foreach (var value in enumerable)
            {
                if (min > value)
                {
                    min = value;
                }

                if (max < value)
                {
                    max = value;
                }
            }

            return new MinMax<DateTime>(min, max);
        }

        public static MinMax GetRoundedRoiMinMax(this MinMax<Roi> roiMinMax)
        {
            // If IsDefault reports either end as a default ROI, the result is a 0 to 0 range with
            // no rounding.
            if (roiMinMax.Min.IsDefault() || roiMinMax.Max.IsDefault())
            {
                return new MinMax(0, 0);
            }

            var max = roiMinMax.Min.RoiValueInPercent;
            var min = roiMinMax.Max.RoiValueInPercent;

            // Both rounded limits come from AxisDigitRounding, which receives both percent values.
            var roundedMax = AxisDigitRounding.RoundMaxValueByTenPercent(max, min);
            var roundedMin = AxisDigitRounding.RoundMinValueByTenPercent(max, min);

            return new MinMax(roundedMin, roundedMax);
        }
    }
}
