using dorlaTor.API.Internals;
using System;

namespace dorlaTor.API
{
    /// <summary>
    /// Useful functions for cBot and indicator developers
    /// </summary>
    public static class Functions
    {
        /// <summary>
        /// Returns true if the latest value of the DataSeries is greater than the previous value
        /// </summary>
        /// <param name="series">The DataSeries instance</param>
        public static bool IsRising(this DataSeries series)
        {
            // Needs at least two values; with fewer the index becomes negative. Equal values or
            // NaN give false.
            return series[series.Count - 1] > series[series.Count - 2];
        }

        /// <summary>
        /// Returns true if the latest value of the DataSeries is less than the previous value
        /// </summary>
        /// <param name="series">The DataSeries instance</param>
        public static bool IsFalling(this DataSeries series)
        {
            // Needs at least two values; equal values or NaN give false.
            return series[series.Count - 1] < series[series.Count - 2];
        }

        /// <summary>
        /// Returns the maximum value of the series given a period
        /// </summary>
        /// <param name="series">The DataSeries instance</param>
        /// <param name="period">The period</param>
        public static double Maximum(this DataSeries series, int period)
        {
            // Strict > keeps the earliest of tied maxima.
            return GetExtremum(series, period, (double firstValue, double secondValue) => (firstValue > secondValue));
        }

        /// <summary>
        /// Returns the minimum value of the series given a period
        /// </summary>
        /// <param name="series">The DataSeries instance</param>
        /// <param name="period">The period</param>
        public static double Minimum(this DataSeries series, int period)
        {
            // Strict < keeps the earliest of tied minima.
            return GetExtremum(series, period, (double firstValue, double secondValue) => (firstValue < secondValue));
        }

        private static double GetExtremum(DataSeries series, int period, Func<double, double, bool> extremumCondition)
        {
            // NaN seed means the first value examined always replaces it.
            var extremum = double.NaN;
            // Scans the last period values; with Count 10 and period 3 that is indexes 7, 8 and 9.
            // Period 0 returns NaN.
            for (var i = series.Count - period; i < series.Count; i++)
            {
                // A NaN value in the window is taken when extremum is NaN, but it loses every
                // later comparison, so it only survives at the end of the window.
                if (extremumCondition(series[i], extremum) || double.IsNaN(extremum))
                {
                    extremum = series[i];
                }
            }

            return extremum;
        }

        /// <summary>
        /// Checks if the DataSeries instance crossed above the passed DataSeries instance given a period. This function works only on the last bar of the chart.
        /// </summary>
        /// <param name="crossingSeries">The DataSeries instance</param>
        /// <param name="crossedSeries">The cross above DataSeries instance</param>
        /// <param name="period">The period</param>
        public static bool HasCrossedAbove(this DataSeries crossingSeries, DataSeries crossedSeries, int period)
        {
            return HasCrossed(crossingSeries, crossedSeries, period, (double crossingSeriesValue, double crossedSeriesValue) => (crossingSeriesValue <= crossedSeriesValue), (double crossingSeriesValue, double crossedSeriesValue) => (crossingSeriesValue > crossedSeriesValue));
        }

        /// <summary>
        /// Checks if the DataSeries instance crossed below the passed DataSeries instance given a period. This function works only on the last bar of the chart.
        /// </summary>
        /// <param name="crossingSeries">The DataSeries instance</param>
        /// <param name="crossedSeries">The cross below DataSeries instance</param>
        /// <param name="period">The period</param>
        public static bool HasCrossedBelow(this DataSeries crossingSeries, DataSeries crossedSeries, int period)
        {
            return HasCrossed(crossingSeries, crossedSeries, period, (double crossingSeriesValue, double crossedSeriesValue) => (crossingSeriesValue >= crossedSeriesValue), (double crossingSeriesValue, double crossedSeriesValue) => (crossingSeriesValue < crossedSeriesValue));
        }

        private static bool HasCrossed(DataSeries crossingSeries, DataSeries crossedSeries, int period, Func<double, double, bool> preCrossCondition, Func<double, double, bool> postCrossCondition)
        {
            // Both series are indexed from the longer series' last index, so they are assumed to
            // end on the same bar.
            var longestLength = Math.Max(crossingSeries.Count - 1, crossedSeries.Count - 1);

            // The bound is inclusive, so period + 1 adjacent pairs are tested; period 0 still
            // tests the last pair.
            for (var i = 0; i <= period; i++)
            {
                // A cross needs the earlier bar on or behind the other series and the later bar
                // strictly past it; equality only counts before the cross.
                if (preCrossCondition(crossingSeries[longestLength - i - 1], crossedSeries[longestLength - i - 1]) &&
                    postCrossCondition(crossingSeries[longestLength - i], crossedSeries[longestLength - i]))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks if the DataSeries instance crossed above the passed value given a period. This function works only on the last bar of the chart.
        /// </summary>
        /// <param name="crossingSeries">The DataSeries instance</param>
        /// <param name="value">The cross above value</param>
        /// <param name="period">The period</param>
        public static bool HasCrossedAbove(this DataSeries crossingSeries, double value, int period)
        {
            return HasCrossed(crossingSeries, value, period, (double crossingSeriesValue, double crossedSeriesValue) => (crossingSeriesValue <= crossedSeriesValue), (double crossingSeriesValue, double crossedSeriesValue) => (crossingSeriesValue > crossedSeriesValue));
        }

        /// <summary>
        /// Checks if the DataSeries instance crossed below the passed value given a period. This function works only on the last bar of the chart.
        /// </summary>
        /// <param name="crossingSeries">The DataSeries instance</param>
        /// <param name="value">The cross below value</param>
        /// <param name="period">The period</param>
        public static bool HasCrossedBelow(this DataSeries crossingSeries, double value, int period)
        {
            return HasCrossed(crossingSeries, value, period, (double crossingSeriesValue, double crossedSeriesValue) => (crossingSeriesValue >= crossedSeriesValue), (double crossingSeriesValue, double crossedSeriesValue) => (crossingSeriesValue < crossedSeriesValue));
        }

        private static bool HasCrossed(DataSeries crossingSeries, double value, int period, Func<double, double, bool> preCrossCondition, Func<double, double, bool> postCrossCondition)
        {
            // The fixed value needs no alignment, so the crossing series' own last index is used.
            var alignedIndex = crossingSeries.Count - 1;

            // Inclusive bound: period 2 checks the pairs ending at Count-1, Count-2 and Count-3;
            // it needs period + 2 values.
            for (var i = 0; i <= period; i++)
            {
                if (preCrossCondition(crossingSeries[alignedIndex - i - 1], value) &&
                    postCrossCondition(crossingSeries[alignedIndex - i], value))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Summarizes values in the DataSeries given a period
        /// </summary>
        /// <param name="series">The DataSeries instance</param>
        /// <param name="period">The period</param>
        public static double Sum(this DataSeries series, int period)
        {
            // A non-positive period returns NaN instead of 0.
            if (period <= 0)
            {
                return double.NaN;
            }

            double sum = 0;

            // With Count 5 and period 2 it adds indexes 3 and 4; a period larger than Count gives
            // negative indexes.
            for (var i = series.Count - period; i < series.Count; i++)
            {
                // Any NaN in the window makes the sum NaN.
                sum += series[i];
            }

            return sum;
        }
    }
}
