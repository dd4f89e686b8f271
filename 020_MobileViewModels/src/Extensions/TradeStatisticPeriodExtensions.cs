/*
 * Maps each TradeStatisticPeriod to a localized display name and to a duration. Both switches
 * handle seven values, with no two-year case, and throw ArgumentOutOfRangeException for anything
 * else.
 */
using System;
using Mobile.Domain.Copy.Roi;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Extensions
{
    public static class TradeStatisticPeriodExtensions
    {
        public static string ToDisplayName(this TradeStatisticPeriod period)
        {
            switch (period)
            {
                // Every label here, All included, comes from the localized strings.
                case TradeStatisticPeriod.All: return MobileStrings.All;
                case TradeStatisticPeriod.OneDay: return MobileStrings.OneDay;
                case TradeStatisticPeriod.OneWeek: return MobileStrings.OneWeek;
                case TradeStatisticPeriod.OneMonth: return MobileStrings.OneMonth;
                case TradeStatisticPeriod.ThreeMonths: return MobileStrings.ThreeMonths;
                case TradeStatisticPeriod.SixMonths: return MobileStrings.SixMonths;
                case TradeStatisticPeriod.OneYear: return MobileStrings.OneYear;
                default: throw new ArgumentOutOfRangeException(nameof(period), period, null);
            }
        }

        /// <summary>
        /// Months are fixed at 30 days and a year at 365. All has no bound and gives zero; callers
        /// take the start from elsewhere for it.
        /// </summary>
        public static TimeSpan ToTimeSpan(this TradeStatisticPeriod period)
        {
            switch (period)
            {
                case TradeStatisticPeriod.All: return TimeSpan.Zero;
                case TradeStatisticPeriod.OneDay: return TimeSpan.FromDays(1);
                case TradeStatisticPeriod.OneWeek: return TimeSpan.FromDays(7);
                // Taken back from the 31st of a 31-day month, these 30 days reach the 1st of that
                // same month.
                case TradeStatisticPeriod.OneMonth: return TimeSpan.FromDays(30);
                case TradeStatisticPeriod.ThreeMonths: return TimeSpan.FromDays(90);
                case TradeStatisticPeriod.SixMonths: return TimeSpan.FromDays(180);
                // Across a 29 February, 365 days back lands one day after the same calendar date a
                // year earlier.
                case TradeStatisticPeriod.OneYear: return TimeSpan.FromDays(365);
                default: throw new ArgumentOutOfRangeException(nameof(period), period, null);
            }
        }
    }
}
