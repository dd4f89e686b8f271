/*
 * Turns a strategy age filter option into a TimeSpan threshold built from fixed day counts, with
 * Any as zero length.
 */
using System;
using Mobile.Domain.Copy.StrategyProviders.Filter.Options;

namespace Mobile.Infrastructure.Extensions
{
    public static class StrategyAgeExtensions
    {
        /// <summary>
        /// Months and years are whole-day counts, 30 per month and 365 per year, so
        /// MoreThanSixMonths is always 180 days whatever the calendar.
        /// </summary>
        private static readonly TimeSpan _moreThenOneWeekTimeSpan = TimeSpan.FromDays(7);
        private static readonly TimeSpan _moreThenOneMonthTimeSpan = TimeSpan.FromDays(30);
        private static readonly TimeSpan _moreThenThreeMonthsTimeSpan = TimeSpan.FromDays(90);
        private static readonly TimeSpan _moreThenSixMonthsTimeSpan = TimeSpan.FromDays(180);
        private static readonly TimeSpan _moreThenOneYearTimeSpan = TimeSpan.FromDays(365);

        public static TimeSpan ToTimeSpan(this StrategyAge strategyAge)
        {
            switch (strategyAge)
            {
                // Any returns zero length rather than a missing value.
                case StrategyAge.Any: return TimeSpan.Zero;
                case StrategyAge.MoreThanOneWeek: return _moreThenOneWeekTimeSpan;
                case StrategyAge.MoreThanOneMonth: return _moreThenOneMonthTimeSpan;
                case StrategyAge.MoreThanThreeMonths: return _moreThenThreeMonthsTimeSpan;
                case StrategyAge.MoreThanSixMonths: return _moreThenSixMonthsTimeSpan;
                case StrategyAge.MoreThanOneYear: return _moreThenOneYearTimeSpan;
                // Unlisted values throw ArgumentOutOfRangeException.
                default: throw new ArgumentOutOfRangeException(nameof(strategyAge), strategyAge, null);
            }
        }
    }
}
