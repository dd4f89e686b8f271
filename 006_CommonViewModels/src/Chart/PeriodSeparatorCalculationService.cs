/*
 * Computes the times at which a chart draws period separators between a start and an end time.
 * Minute timeframes, Daily and non-timeframe periods are separated by day. Other hour timeframes
 * are separated by weeks starting Monday, other day timeframes by month, and everything else by
 * year. Calendar boundaries are worked out in offset time and shifted back by userOffset to the
 * basis of the bar open times. Each separator snaps to the first bar opening at or after its
 * boundary, and boundaries past the last bar are emitted as-is.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.ChartFrames;
using Common.Domain.TrendBars;
using Core.Framework.Extension.Application.Instrumentation.Log;
using JetBrains.Annotations;

namespace Common.ViewModels.Chart
{
    public static class PeriodSeparatorCalculationService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PeriodSeparatorCalculationService));

        /// <summary>
        /// An ArgumentOutOfRangeException, such as DateTime arithmetic leaving the representable
        /// range, is logged and rethrown unchanged.
        /// </summary>
        public static IEnumerable<DateTime> GetPeriodSeparatorTimes(DateTime startDateTime, DateTime endDateTime, [NotNull] IEnumerable<DateTime> openDateTimes, ChartFramePeriod chartFramePeriod, TimeSpan userOffset)
        {
            try
            {
                return GetPeriodSeparatorTimesInternal(startDateTime, endDateTime, openDateTimes, chartFramePeriod, userOffset);
            }
            catch (ArgumentOutOfRangeException exception)
            {
                _logger.Error(exception, "CTXM-5499.");
                throw;
            }
        }

        private static IEnumerable<DateTime> GetPeriodSeparatorTimesInternal(DateTime startDateTime, DateTime endDateTime, [NotNull] IEnumerable<DateTime> openDateTimes, ChartFramePeriod chartFramePeriod, TimeSpan userOffset)
        {
            // A MinValue start or end, or an empty bar list, gives an empty result; openDateTimes
            // is enumerated here and again in the loop.
            if (startDateTime == DateTime.MinValue || endDateTime == DateTime.MinValue || !openDateTimes.Any())
                return new List<DateTime>();
            startDateTime = startDateTime.Add(-userOffset);
            endDateTime = endDateTime.Add(-userOffset);
            var separatorTimes = new List<DateTime>();
            // For example, daily separation with userOffset 2h and start 10:30 gives the next
            // midnight in offset time, 00:00 the next day, which is 22:00 on the start day in bar
            // time.
            var expectedDate = CalculateFirstExpectedDate(startDateTime.Add(userOffset), chartFramePeriod).Add(-userOffset);
            var lastDateTime = DateTime.MinValue;
            foreach (var openDateTime in openDateTimes)
            {
                // Only adjacent duplicates are skipped, and the early break below relies on open
                // times arriving in ascending order.
                if (openDateTime == lastDateTime)
                {
                    continue;
                }
                lastDateTime = openDateTime;
                if (openDateTime > endDateTime || expectedDate > endDateTime)
                {
                    break;
                }
                // For example, with a boundary at 22:00 and bars at 21:00 and 23:00, the separator
                // goes at 23:00. The next boundary is then computed from that bar, so a gap
                // spanning several periods yields one separator.
                if (openDateTime >= expectedDate)
                {
                    separatorTimes.Add(openDateTime);
                    expectedDate = GetNextExpectedDate(openDateTime.Add(userOffset), chartFramePeriod).Add(-userOffset);
                }
            }
            // Once the bars run out or the loop breaks, the remaining boundaries up to the end
            // time are added at their exact times.
            while (expectedDate <= endDateTime)
            {
                separatorTimes.Add(expectedDate);
                expectedDate = GetNextExpectedDate(expectedDate.Add(userOffset), chartFramePeriod).Add(-userOffset);
            }
            return separatorTimes;
        }

        private static DateTime GetNextExpectedDate(DateTime expectedDate, ChartFramePeriod chartFramePeriod)
        {
            TimeFrameType? timeFrameType;
            if (SeprateByDays(chartFramePeriod))
            {
                // This always moves to midnight after the given date, whatever the time of day.
                return expectedDate.Date.AddDays(1);
            }
            timeFrameType = chartFramePeriod.ToTimeFrameOrNull()?.GetTimeFrameType();
            if (timeFrameType == TimeFrameType.HoursTimeFrame)
            {
                return GetNextMonday(expectedDate);
            }
            if (timeFrameType == TimeFrameType.DaysTimeFrame)
            {
                return GetStartNextMonth(expectedDate);
            }
            return GetStartNextYear(expectedDate);
        }

        private static bool SeprateByDays(ChartFramePeriod chartFramePeriod)
        {
            if (chartFramePeriod.FramePeriodType != ChartFramePeriodType.TimeFrame)
            {
                return true;
            }
            var timeFrame = chartFramePeriod.ToTimeFramePeriod().Value;
            return timeFrame.GetTimeFrameType() == TimeFrameType.MinutesTimeFrame || timeFrame == TimeFrame.Daily;
        }

        private static DateTime GetStartNextYear(DateTime expectedDate)
        {
            return new DateTime(expectedDate.AddYears(1).Year, 1, 1);
        }

        private static DateTime GetStartNextMonth(DateTime expectedDate)
        {
            var nextMonth = expectedDate.AddMonths(1);
            return new DateTime(nextMonth.Year, nextMonth.Month, 1);
        }

        private static DateTime GetNextMonday(DateTime expectedDate)
        {
            return GetNextDay(expectedDate, DayOfWeek.Monday);
        }

        private static DateTime CalculateFirstExpectedDate(DateTime startDateTime, ChartFramePeriod chartFramePeriod)
        {
            if (SeprateByDays(chartFramePeriod))
            {
                // A start exactly at midnight is itself a boundary; otherwise the next midnight is
                // used, so 10:30 becomes 00:00 the next day.
                return startDateTime > startDateTime.Date ? startDateTime.Date.AddDays(1) : startDateTime.Date;
            }
            var timeFrameType = chartFramePeriod.ToTimeFrameOrNull()?.GetTimeFrameType();
            if (timeFrameType == TimeFrameType.HoursTimeFrame)
            {
                // Only Monday at exactly midnight is kept; a Monday 09:00 start moves to the
                // following Monday.
                return startDateTime.DayOfWeek == DayOfWeek.Monday && startDateTime == startDateTime.Date ? startDateTime.Date : GetNextDay(startDateTime, DayOfWeek.Monday);
            }
            if (timeFrameType == TimeFrameType.DaysTimeFrame)
            {
                // The month case works the same way: 1 March 00:00 is kept, while 15 March becomes
                // 1 April.
                var start = new DateTime(startDateTime.Year, startDateTime.Month, 1);
                if (startDateTime == start)
                {
                    return startDateTime;
                }
                var nextMonth = start.AddMonths(1);
                return new DateTime(nextMonth.Year, nextMonth.Month, 1);
            }
            // The year case works the same way: 1 January 00:00 is kept, while any later time
            // moves to 1 January of the next year.
            var startOfYear = new DateTime(startDateTime.Year, 1, 1);
            if (startDateTime == startOfYear)
            {
                return startDateTime;
            }
            var startOfNewYear = startOfYear.AddYears(1);
            return new DateTime(startOfNewYear.Year, 1, 1);
        }

        private static DateTime GetNextDay(this DateTime from, DayOfWeek dayOfWeek)
        {
            var start = (int)from.DayOfWeek;
            var target = (int)dayOfWeek;
            // This always moves forward 1 to 7 days and never returns the same day. For example,
            // from Wednesday (3) to Monday (1), the target becomes 8, so it adds 5 days and
            // truncates to midnight.
            if (target <= start)
                target += 7;
            return from.AddDays(target - start).Date;
        }
    }
}
