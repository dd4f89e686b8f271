/*
 * Maps each StrategyRoiPeriod to a short label and to a duration. Both switches cover the same
 * eight values and throw ArgumentOutOfRangeException for any other. A new enum member must
 * therefore be added to both methods, or callers fail at run time.
 */
using System;
using Mobile.Domain.Copy.Roi;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Extensions
{
    public static class StrategyRoiPeriodExtensions
    {
        /// <summary>
        /// Compact label for period pickers and chart captions, e.g. OneWeek gives "1W".
        /// </summary>
        public static string ToShortDisplayName(this StrategyRoiPeriod period)
        {
            switch (period)
            {
                // All uses a localized string; every other label is the same text in every
                // language.
                case StrategyRoiPeriod.All: return MobileStrings.All;
                case StrategyRoiPeriod.OneDay: return "1D";
                case StrategyRoiPeriod.OneWeek: return "1W";
                case StrategyRoiPeriod.OneMonth: return "1M";
                case StrategyRoiPeriod.ThreeMonths: return "3M";
                case StrategyRoiPeriod.SixMonths: return "6M";
                case StrategyRoiPeriod.OneYear: return "1Y";
                case StrategyRoiPeriod.TwoYears: return "2Y";
                default: throw new ArgumentOutOfRangeException(nameof(period), period, null);
            }
        }

        /// <summary>
        /// Months are fixed at 30 days and a year at 365. All has no bound and gives zero.
        /// </summary>
        public static TimeSpan ToTimeSpan(this StrategyRoiPeriod period)
        {
            switch (period)
            {
                // Because the span is zero, now minus it is now itself. All must be recognised
                // before a start time is computed from this value.
                case StrategyRoiPeriod.All: return TimeSpan.Zero;
                case StrategyRoiPeriod.OneDay: return TimeSpan.FromDays(1);
                case StrategyRoiPeriod.OneWeek: return TimeSpan.FromDays(7);
                // A fixed 30 days means OneMonth taken back from the 31st of a month lands on the
                // 1st of that month.
                case StrategyRoiPeriod.OneMonth: return TimeSpan.FromDays(30);
                case StrategyRoiPeriod.ThreeMonths: return TimeSpan.FromDays(90);
                case StrategyRoiPeriod.SixMonths: return TimeSpan.FromDays(180);
                case StrategyRoiPeriod.OneYear: return TimeSpan.FromDays(365);
                // Two years is 730 days, twice 365, with no leap day added.
                case StrategyRoiPeriod.TwoYears: return TimeSpan.FromDays(730);
                default: throw new ArgumentOutOfRangeException(nameof(period), period, null);
            }
        }
    }
}
