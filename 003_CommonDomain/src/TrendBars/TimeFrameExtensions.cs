/*
 * Date arithmetic for chart periods based on New York wall-clock time, plus conversions between
 * TimeFrame values, minute counts and frame groups. The start-of-period and end-of-period methods
 * convert the input into New York time, cut it to the period open, may step one period forward,
 * and convert back. Any result that falls in a skipped local hour is moved forward one hour.
 * GetNextAggregationRestartDate picks, per time frame, whether the next restart is a month
 * boundary, a day boundary at 17:00 New York, or the next period end, and returns it as a UTC
 * DateTimeKey.
 */
using System;
using System.Diagnostics.Contracts;
using Common.Domain.ChartFrames;
using Common.Domain.Extensions;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Time;

namespace Common.Domain.TrendBars
{
    public static class TimeFrameExtensions
    {
        /// <summary>
        /// Number of periods GetInitialDate steps back before it applies the extra day shift.
        /// </summary>
        private const int InitialTrendBarCount = 100;
        public const int InitialTrendBarDaysShift = 3;
        /// <summary>
        /// Created on first use, which happens only when GetEndOfPeriodInternal fails.
        /// </summary>
        private static readonly Lazy<ILogger> _logger = new Lazy<ILogger>(() => LoggerFactory.GetClassLogger("TimeFrameExtensions"));
        
        /// <summary>
        /// Looked up once; every period cut and restart date below is worked out in this zone.
        /// </summary>
        public static readonly TimeZoneInfo NewYorkTimeZone = TimeZoneInfoProvider.GetEstOrNewYorkTimeZone();

        public static DateTime GetStartOfPeriodInUtc(this DateTime dateTime, ChartFramePeriod chartFramePeriod)
        {
            return GetStartOfPeriod(dateTime, chartFramePeriod, TimeZoneInfo.Utc);
        }

        /// <summary>
        /// The cut is made in New York time, so period boundaries follow the New York clock
        /// whatever source zone the input uses.
        /// </summary>
        public static DateTime GetStartOfPeriod(this DateTime dateTime, ChartFramePeriod chartFramePeriod, TimeZoneInfo source)
        {
            return dateTime
                .ConvertTime(source, NewYorkTimeZone)
                .CutToOpenByNewYork(chartFramePeriod)
                .ConvertTime(NewYorkTimeZone, source);
        }

        /// <summary>
        /// Adds count periods (a negative count moves back), then moves a result that lands in the
        /// zone's skipped hour one hour forward.
        /// </summary>
        [Pure]
        public static DateTime AddToDate(this ChartFramePeriod chartFramePeriod, DateTime date, Int32 count, TimeZoneInfo sourceTimeZone)
        {
            var adjustedDateTime = chartFramePeriod.AddToDateRegardlessIsTimeInvalid(date, count, sourceTimeZone);
            return AdjustTimeIfInvalid(adjustedDateTime, sourceTimeZone);
        }

        /// <summary>
        /// IsInvalidTime is true for wall times skipped when clocks spring forward; adding an hour
        /// moves past the gap, so 02:30 on such a day in New York becomes 03:30.
        /// </summary>
        private static DateTime AdjustTimeIfInvalid(this DateTime time, TimeZoneInfo timeZoneInfo)
        {
            return timeZoneInfo.IsInvalidTime(time) ? time.AddHours(1) : time;
        }

        /// <summary>
        /// Frames the server supports directly keep the given time; other frames are rounded up to
        /// the end of their enclosing period, and GetEndOfPeriodInternal reads that time as UTC.
        /// </summary>
        public static DateTimeKey GetTrendBarsAggregationStartDate(this TimeFramePeriod timeFramePeriod, DateTime dateTime)
        {
            var date = timeFramePeriod.IsSupportedDirectlyByServer() ? dateTime : GetEndOfPeriodInternal(dateTime, timeFramePeriod);

            return date.ToDateTimeWithZeroOffset();
        }

        /// <summary>
        /// Expects date to be in New York time already; the cut result is then moved out of any
        /// skipped hour.
        /// </summary>
        public static DateTime CutToOpenByNewYork(this DateTime date, ChartFramePeriod chartFramePeriod)
        {
            var cuttedNyDate = chartFramePeriod.CutToOpenByNewYorkRegardlessIsInvalidTime(date);
            return cuttedNyDate.AdjustNewYorkTimeIfInvalid();
        }

        private static DateTime AdjustNewYorkTimeIfInvalid(this DateTime newYorkTime)
        {
            return newYorkTime.AdjustTimeIfInvalid(NewYorkTimeZone);
        }

        private static DateTime AddToDateByNY(this ChartFramePeriod chartFramePeriod, DateTime date, Int32 count, TimeZoneInfo sourceTimeZone)
        {
            var adjustedDate = chartFramePeriod.AddToDateByNYRegardlessInvalidTime(date, count, sourceTimeZone);
            return adjustedDate.AdjustNewYorkTimeIfInvalid();
        }

        /// <summary>
        /// Rounds a UTC time up to the next New York period boundary and leaves a time already on a
        /// boundary unchanged; any failure is logged with its inputs and rethrown.
        /// </summary>
        private static DateTime GetEndOfPeriodInternal(this DateTime dateTime, ChartFramePeriod chartFramePeriod)
        {
            try
            {
                var newYorkTime = dateTime.ConvertTime(TimeZoneInfo.Utc, NewYorkTimeZone);
                var normalDate = newYorkTime.CutToOpenByNewYork(chartFramePeriod);

                // Example for an hourly frame: 14:00:01 New York cuts to 14:00, which is earlier,
                // so one period is added to give 15:00; exactly 14:00:00 stays 14:00.
                var roundedToNYStart = normalDate < newYorkTime
                                 ? chartFramePeriod.AddToDateByNY(normalDate, 1, TimeZoneInfo.Utc)
                                               : normalDate;

                var convertedTime = roundedToNYStart.AdjustNewYorkTimeIfInvalid().ConvertTime(NewYorkTimeZone, TimeZoneInfo.Utc);
                return convertedTime;
            }
            catch (Exception)
            {
                _logger.Value.Info("Error while convering: {0}, {1}", dateTime, chartFramePeriod);
                throw;
            }
        }

        public static DateTime GetEndOfPeriodInUtc(this DateTime dateTime, ChartFramePeriod chartFramePeriod)
        {
            return GetEndOfPeriod(dateTime, chartFramePeriod, TimeZoneInfo.Utc);
        }

        /// <summary>
        /// Unlike GetEndOfPeriodInternal, this always adds one period after the cut, so an hourly
        /// input of 14:00 returns 15:00 rather than 14:00.
        /// </summary>
        public static DateTime GetEndOfPeriod(this DateTime dateTime, ChartFramePeriod chartFramePeriod, TimeZoneInfo sourceTimeZone)
        {
            var roundedToNYStart = dateTime.ConvertTime(sourceTimeZone, NewYorkTimeZone).CutToOpenByNewYork(chartFramePeriod);

            return chartFramePeriod.AddToDate(roundedToNYStart, 1, NewYorkTimeZone).ConvertTime(NewYorkTimeZone, sourceTimeZone);
        }

        /// <summary>
        /// Groups each known frame by its unit; any other value throws ArgumentOutOfRangeException.
        /// </summary>
        public static TimeFrameType GetTimeFrameType(this TimeFrame timeFrame)
        {
            switch (timeFrame)
            {
                case TimeFrame.Minute:
                case TimeFrame.Minute2:
                case TimeFrame.Minute3:
                case TimeFrame.Minute4:
                case TimeFrame.Minute5:
                case TimeFrame.Minute10:
                case TimeFrame.Minute15:
                case TimeFrame.Minute30:
                case TimeFrame.Minute6:
                case TimeFrame.Minute7:
                case TimeFrame.Minute8:
                case TimeFrame.Minute9:
                case TimeFrame.Minute20:
                case TimeFrame.Minute45:
                    return TimeFrameType.MinutesTimeFrame;

                case TimeFrame.Hour:
                case TimeFrame.Hour4:
                case TimeFrame.Hour12:
                case TimeFrame.Hour2:
                case TimeFrame.Hour3:
                case TimeFrame.Hour6:
                case TimeFrame.Hour8:
                    return TimeFrameType.HoursTimeFrame;

                case TimeFrame.Daily:
                case TimeFrame.Day2:
                case TimeFrame.Day3:
                    return TimeFrameType.DaysTimeFrame;

                case TimeFrame.Weekly:
                case TimeFrame.Monthly:
                    return TimeFrameType.LargeTimeFrame;

                default:
                    throw new ArgumentOutOfRangeException("timeFrame");
            }
        }

        /// <summary>
        /// Null maps to null instead of throwing.
        /// </summary>
        public static int? ToMinutes(this TimeFrame? timeFrame)
        {
            return timeFrame == null ? (int?) null : ToMinutes(timeFrame.Value);
        }

        /// <summary>
        /// Orders frames by their length in minutes, so Minute45 sorts after Minute30 whatever
        /// their enum values are.
        /// </summary>
        public static int CompareByMinutesTo(this TimeFrame x, TimeFrame y)
        {
            return x.ToMinutes().CompareTo(y.ToMinutes());
        }

        /// <summary>
        /// Weekly counts as 7 days (10080 minutes) and Monthly as a fixed 30 days (43200 minutes).
        /// </summary>
        public static Int32 ToMinutes(this TimeFrame timeFrame)
        {
            switch (timeFrame)
            {
                case TimeFrame.Minute: return 1;
                case TimeFrame.Minute2: return 2;
                case TimeFrame.Minute3: return 3;
                case TimeFrame.Minute4: return 4;
                case TimeFrame.Minute5: return 5;
                case TimeFrame.Minute6: return 6;
                case TimeFrame.Minute7: return 7;
                case TimeFrame.Minute8: return 8;
                case TimeFrame.Minute9: return 9;
                case TimeFrame.Minute10: return 10;
                case TimeFrame.Minute15: return 15;
                case TimeFrame.Minute20: return 20;
                case TimeFrame.Minute30: return 30;
                case TimeFrame.Minute45: return 45;
                case TimeFrame.Hour: return 60;
                case TimeFrame.Hour2: return 120;
                case TimeFrame.Hour3: return 180;
                case TimeFrame.Hour4: return 240;
                case TimeFrame.Hour6: return 360;
                case TimeFrame.Hour8: return 480;
                case TimeFrame.Hour12: return 720;
                case TimeFrame.Daily: return 1440;
                case TimeFrame.Day2: return 2880;
                case TimeFrame.Day3: return 4320;
                case TimeFrame.Weekly: return 10080;
                case TimeFrame.Monthly: return 43200;

                default:
                    throw new ArgumentOutOfRangeException("timeFrame");
            }
        }

        /// <summary>
        /// Inverse of ToMinutes for the same counts; any other count, such as 90, throws.
        /// </summary>
        public static TimeFrame FromMinutesToTimeFrame(this Int32 minutes)
        {
            switch (minutes)
            {
                case 1: return TimeFrame.Minute;
                case 2: return TimeFrame.Minute2;
                case 3: return TimeFrame.Minute3;
                case 4: return TimeFrame.Minute4;
                case 5: return TimeFrame.Minute5;
                case 6: return TimeFrame.Minute6;
                case 7: return TimeFrame.Minute7;
                case 8: return TimeFrame.Minute8;
                case 9: return TimeFrame.Minute9;
                case 10: return TimeFrame.Minute10;
                case 15: return TimeFrame.Minute15;
                case 20: return TimeFrame.Minute20;
                case 30: return TimeFrame.Minute30;
                case 45: return TimeFrame.Minute45;
                case 60: return TimeFrame.Hour;
                case 120: return TimeFrame.Hour2;
                case 180: return TimeFrame.Hour3;
                case 240: return TimeFrame.Hour4;
                case 360: return TimeFrame.Hour6;
                case 480: return TimeFrame.Hour8;
                case 720: return TimeFrame.Hour12;
                case 1440: return TimeFrame.Daily;
                case 2880: return TimeFrame.Day2;
                case 4320: return TimeFrame.Day3;
                case 10080: return TimeFrame.Weekly;
                case 43200: return TimeFrame.Monthly;
                default:
                    throw new ArgumentOutOfRangeException("minutes");
            }
        }

        /// <summary>
        /// Every branch returns a UTC key strictly later than dateTimeKey. Month restarts are
        /// checked first, then day restarts, then the period-end rule.
        /// </summary>
        public static DateTimeKey GetNextAggregationRestartDate(this TimeFramePeriod timeFramePeriod, DateTimeKey dateTimeKey)
        {
            if (timeFramePeriod.AggregationIsRestartedOnBeginningOfMonth())
            {
                // Pushing forward 7 hours and a month, cutting to the 1st and then pulling back 7
                // hours gives 17:00 New York on a month's last day. Example: Jan 15 10:00 → Feb 15
                // 17:00 → Feb 1 00:00 → Jan 31 17:00. Jan 31 18:00 gives the end of February
                // instead.
                var nyTime = dateTimeKey.DateTime.ConvertTime(TimeZoneInfo.Utc, NewYorkTimeZone).AddHours(7).AddMonths(1);
                return new DateTime(nyTime.Year, nyTime.Month, 1).AddHours(-7)
                    .AdjustNewYorkTimeIfInvalid()
                    .ConvertTime(NewYorkTimeZone, TimeZoneInfo.Utc)
                    .ToDateTimeWithZeroOffset();
            }

            if (timeFramePeriod.AggregationIsRestartedOnBeginningOfDay())
            {
                // Example: 10:00 New York on a day gives 17:00 that same day; 18:00 gives 17:00 on
                // the next day.
                return GetStartOfTheDayInNYTime(dateTimeKey.DateTime.ConvertTime(TimeZoneInfo.Utc, NewYorkTimeZone))
                    .AddDays(1)
                    .AdjustNewYorkTimeIfInvalid()
                    .ConvertTime(NewYorkTimeZone, TimeZoneInfo.Utc)
                    .ToDateTimeWithZeroOffset();
            }

            // Adding one tick moves a key that already sits on a boundary to the next boundary;
            // for frames the server supports directly, the result is just one tick later.
            return timeFramePeriod.GetTrendBarsAggregationStartDate(dateTimeKey.DateTime.AddTicks(1));
        }

        /// <summary>
        /// Returns the latest 17:00 at or before date, so exactly 17:00 maps to itself and 16:59
        /// maps to 17:00 on the day before.
        /// </summary>
        private static DateTime GetStartOfTheDayInNYTime(DateTime date)
        {
            var start = new DateTime(date.Year, date.Month, date.Day, 17, 0, 0);
            return start.AddDays(date.Hour >= 17 ? 0 : -1);
        }

        /// <summary>
        /// Example: for an hourly frame this steps back 100 hours from startDate in UTC, then 3
        /// more days.
        /// </summary>
        public static DateTime GetInitialDate(this ChartFramePeriod chartFramePeriod, DateTime startDate)
        {
            var days = chartFramePeriod.AddToDate(startDate, -InitialTrendBarCount, TimeZoneInfo.Utc);
            return days.AddDays(-InitialTrendBarDaysShift);
        }

        /// <summary>
        /// A frame that is neither here nor in the monthly list falls through to the period-end
        /// rule in GetNextAggregationRestartDate.
        /// </summary>
        private static bool AggregationIsRestartedOnBeginningOfDay(this TimeFramePeriod timeFramePeriod)
        {
            var timeFrame = timeFramePeriod.Value;

            return timeFrame == TimeFrame.Minute6
                   || timeFrame == TimeFrame.Minute7
                   || timeFrame == TimeFrame.Minute8
                   || timeFrame == TimeFrame.Minute9
                   || timeFrame == TimeFrame.Minute20
                   || timeFrame == TimeFrame.Minute45
                   || timeFrame == TimeFrame.Hour2
                   || timeFrame == TimeFrame.Hour3
                   || timeFrame == TimeFrame.Hour6
                   || timeFrame == TimeFrame.Hour8;
        }

        private static bool AggregationIsRestartedOnBeginningOfMonth(this TimeFramePeriod timeFramePeriod)
        {
            var timeFrame = timeFramePeriod.Value;
            // && binds tighter than ||, so this matches Day2, Day3 and Monthly; GetTimeFrameType
            // throws for an unknown frame before Monthly is tested.
            return timeFrame.GetTimeFrameType() == TimeFrameType.DaysTimeFrame && timeFrame != TimeFrame.Daily
                || timeFrame == TimeFrame.Monthly;
        }
    }
}
