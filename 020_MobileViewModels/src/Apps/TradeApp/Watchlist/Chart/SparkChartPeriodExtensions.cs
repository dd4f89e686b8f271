/*
 * Maps each spark chart period to the bar time frame used to fetch chart history and to the number
 * of trailing close prices kept for drawing. Both switches handle Hour, Day and Week and throw
 * ArgumentOutOfRangeException for any other value, so a new period needs a case in each switch.
 */
using System;
using Common.Domain.TrendBars;
using Mobile.ViewModels.Settings;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.Chart
{
    public static class SparkChartPeriodExtensions
    {
        /// <summary>
        /// Gets time frame for data source
        /// </summary>
        /// <param name="sparkChartPeriod">Period type</param>
        /// <returns> <see cref="TimeFrame"/> </returns>
        public static TimeFrame GetTimeFrame(this SparkChartPeriod sparkChartPeriod)
        {
            switch (sparkChartPeriod)
            {
                case SparkChartPeriod.Hour:
                    return TimeFrame.Minute;
                case SparkChartPeriod.Day:
                    return TimeFrame.Minute30;
                case SparkChartPeriod.Week:
                    return TimeFrame.Hour3;
                default:
                    throw new ArgumentOutOfRangeException(nameof(sparkChartPeriod), sparkChartPeriod, null);
            }
        }

        /// <summary>
        /// Gets count of points for enumerated type
        /// </summary>
        /// <param name="sparkChartPeriod">Period type</param>
        /// <returns>Count of points</returns>
        public static int GetPointsCount(this SparkChartPeriod sparkChartPeriod)
        {
            // The counts pair with GetTimeFrame's cases for the same period: 60 Minute bars for
            // Hour, 48 Minute30 bars for Day, 56 Hour3 bars for Week. SparkChartViewModel keeps
            // only this many of the newest closes.
            switch (sparkChartPeriod)
            {
                case SparkChartPeriod.Hour:
                    return 60;
                case SparkChartPeriod.Day:
                    return 48;
                case SparkChartPeriod.Week:
                    return 56;
                default:
                    throw new ArgumentOutOfRangeException(nameof(sparkChartPeriod), sparkChartPeriod, null);
            }
        }
    }
}
