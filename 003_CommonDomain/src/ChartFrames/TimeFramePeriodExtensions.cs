using System;
using System.Collections.Generic;
using Common.Domain.Time;
using Common.Domain.TrendBars;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.ChartFrames
{
    /// <summary>
    /// Maps each chart time frame to its short name, minute length, days of history to load and,
    /// when the server cannot serve it directly, the parent frame it is built from.
    /// </summary>
    public static class TimeFramePeriodExtensions
    {
        private static readonly Lazy<ILogger> _logger = new(() => LoggerFactory.GetClassLogger(nameof(TimeFramePeriodExtensions)));

        private readonly struct TimeFramePeriodInfo
        {
            public readonly int DaysToLoad;
            public readonly int LengthInMinutes;
            public readonly bool IsSupportedByServer;
            public readonly TimeFrame? ParentTimeFrame;
            public readonly string ShortName;

            public TimeFramePeriodInfo(TimeFrame timeFrame, string shortName, int daysToLoad, bool isSupportedByServer, TimeFrame? parentTimeFrame = null)
            {
                ShortName = shortName;
                DaysToLoad = daysToLoad;
                IsSupportedByServer = isSupportedByServer;
                // The length comes from the switch in GetLengthInMinutes, so a frame added here
                // must also be added there or the static initializer throws.
                LengthInMinutes = GetLengthInMinutes(ChartFramePeriod.FromTimeFrame(timeFrame));
                ParentTimeFrame = parentTimeFrame;
            }
        }

        /// <summary>
        /// Frames marked unsupported by the server carry a parent frame; for example m20 is built
        /// from m10 and h8 from h4.
        /// </summary>
        private static readonly Dictionary<TimeFrame, TimeFramePeriodInfo> _timePeriodInfo = new()
        {
            // Minute
            {TimeFrame.Minute, new TimeFramePeriodInfo(TimeFrame.Minute, "m1", 7, true)},
            {TimeFrame.Minute2, new TimeFramePeriodInfo(TimeFrame.Minute2, "m2", 7, true)},
            {TimeFrame.Minute3, new TimeFramePeriodInfo(TimeFrame.Minute3, "m3", 7, true)},
            {TimeFrame.Minute4, new TimeFramePeriodInfo(TimeFrame.Minute4, "m4", 7, true)},
            {TimeFrame.Minute5, new TimeFramePeriodInfo(TimeFrame.Minute5, "m5", 7, true)},
            {
                TimeFrame.Minute6, new TimeFramePeriodInfo(TimeFrame.Minute6, "m6", 7, false, TimeFrame.Minute)
            },
            {
                TimeFrame.Minute7, new TimeFramePeriodInfo(TimeFrame.Minute7, "m7", 7, false, TimeFrame.Minute)
            },
            {
                TimeFrame.Minute8, new TimeFramePeriodInfo(TimeFrame.Minute8, "m8", 8, false, TimeFrame.Minute)
            },
            {
                TimeFrame.Minute9, new TimeFramePeriodInfo(TimeFrame.Minute9, "m9", 9, false, TimeFrame.Minute)
            },
            {TimeFrame.Minute10, new TimeFramePeriodInfo(TimeFrame.Minute10, "m10", 11, true)},
            {TimeFrame.Minute15, new TimeFramePeriodInfo(TimeFrame.Minute15, "m15", 17, true)},
            {
                TimeFrame.Minute20, new TimeFramePeriodInfo(TimeFrame.Minute20, "m20", 34, false, TimeFrame.Minute10)
            },
            {TimeFrame.Minute30, new TimeFramePeriodInfo(TimeFrame.Minute30, "m30", 34, true)},
            {
                TimeFrame.Minute45, new TimeFramePeriodInfo(TimeFrame.Minute45, "m45", 68, false, TimeFrame.Minute15)
            },

            // Hours
            {TimeFrame.Hour, new TimeFramePeriodInfo(TimeFrame.Hour, "h1", 68, true)},
            {
                TimeFrame.Hour2, new TimeFramePeriodInfo(TimeFrame.Hour2, "h2", 136, false, TimeFrame.Hour)
            },
            {
                TimeFrame.Hour3, new TimeFramePeriodInfo(TimeFrame.Hour3, "h3", 204, false, TimeFrame.Hour)
            },
            {TimeFrame.Hour4, new TimeFramePeriodInfo(TimeFrame.Hour4, "h4", 272, true)},
            {
                TimeFrame.Hour6, new TimeFramePeriodInfo(TimeFrame.Hour6, "h6", 408, false, TimeFrame.Hour)
            },
            {
                TimeFrame.Hour8, new TimeFramePeriodInfo(TimeFrame.Hour8, "h8", 544, false, TimeFrame.Hour4)
            },
            {TimeFrame.Hour12, new TimeFramePeriodInfo(TimeFrame.Hour12, "h12", 1000, true)},

            // Days
            {TimeFrame.Daily, new TimeFramePeriodInfo(TimeFrame.Daily, "D1", 2000, true)},
            {
                TimeFrame.Day2, new TimeFramePeriodInfo(TimeFrame.Day2, "D2", 4000, false, TimeFrame.Daily)
            },
            {
                TimeFrame.Day3, new TimeFramePeriodInfo(TimeFrame.Day3, "D3", 6000, false, TimeFrame.Daily)
            },
            {TimeFrame.Weekly, new TimeFramePeriodInfo(TimeFrame.Weekly, "W1", 14000, true)},
            {TimeFrame.Monthly, new TimeFramePeriodInfo(TimeFrame.Monthly, "M1", 60000, true)}
        };

        private const string LegacyMonth1ShortName = "Month1";
        private const int _5PM = 17;

        /// <summary>
        /// Unknown frames are logged and return an empty string instead of throwing, so callers
        /// must handle an empty name.
        /// </summary>
        public static string ToShortName(this TimeFramePeriod timeFramePeriod)
        {
            if(_timePeriodInfo.TryGetValue(timeFramePeriod.Value, out var timePeriodInfo))
            {
                return timePeriodInfo.ShortName;
            }

            _logger.Value.Error($"CA-1375: {timeFramePeriod.Value} timeframe was not found in the dictionary.");
            return string.Empty;
        }

        //for backward compatibility if the timeframe is Month, returns Month1
        public static string ToIconName(this TimeFramePeriod timeFramePeriod)
        {
            // Monthly maps to the legacy name Month1 rather than M1.
            return timeFramePeriod.Value == Domain.TrendBars.TimeFrame.Monthly 
                ? LegacyMonth1ShortName 
                : timeFramePeriod.ToShortName();
        }

        public static string ToCacheName(this TimeFramePeriod timeFramePeriod)
        {
            // The "G" format gives the enum member name, so renaming a TimeFrame member changes
            // the cache name.
            return timeFramePeriod.Value.ToString("G");
        }

        /// <summary>
        /// For example, 90 minutes on m30 gives 3.0 bars and 45 minutes gives 1.5.
        /// </summary>
        public static double GetBarFractionalCount(this TimeFramePeriod timeFramePeriod, TimeSpan timeSpan)
        {
            return timeSpan.TotalMinutes / timeFramePeriod.GetLengthInMinutes();
        }

        public static DateTime AddPeriod(this TimeFramePeriod timeFramePeriod, DateTime baseDateTime, int count)
        {
            return baseDateTime.AddMinutes(timeFramePeriod.GetLengthInMinutes() * count);
        }

        /// <summary>
        /// A tick frame as the new frame always counts as zooming out.
        /// </summary>
        public static bool IsZoomingOut(this TimeFramePeriod oldFramePeriod, ChartFramePeriod newFramePeriod)
        {
            if (newFramePeriod.FramePeriodType == ChartFramePeriodType.TickFrame)
            {
                return true;
            }

            return newFramePeriod.ToTimeFramePeriod().GetLengthInMinutes() > oldFramePeriod.GetLengthInMinutes();
        }

        /// <summary>
        /// A tick frame also counts as zooming in, so for tick frames both this and IsZoomingOut
        /// return true.
        /// </summary>
        public static bool IsZoomingIn(this TimeFramePeriod oldFramePeriod, ChartFramePeriod newFramePeriod)
        {
            if (newFramePeriod.FramePeriodType == ChartFramePeriodType.TickFrame)
            {
                return true;
            }

            return newFramePeriod.ToTimeFramePeriod().GetLengthInMinutes() < oldFramePeriod.GetLengthInMinutes();
        }

        public static TimeSpan ToLoadingTimeSpan(this TimeFramePeriod timeFramePeriod)
        {
            // The indexer throws KeyNotFoundException for a frame missing from the table, unlike
            // ToShortName.
            return TimeSpanBuilder.Days(_timePeriodInfo[timeFramePeriod.Value].DaysToLoad);
        }

        /// <summary>
        /// Returns how many first-frame bars fit in one second-frame bar; for example m15 in h1
        /// gives 4.0.
        /// </summary>
        public static double CountIn(this TimeFramePeriod firstFramePeriod, TimeFramePeriod secondFramePeriod)
        {
            return (double) secondFramePeriod.GetLengthInMinutes() / firstFramePeriod.GetLengthInMinutes();
        }

        /// <summary>
        ///     This method is used to find all sticks that has to be duplicate for a specific TimeSpan.
        ///     The startPoint is the time of filler(put into construction) stick.
        ///     E.g.: timeframe = 4 minutes. Server fill bar with time of 11.10. Then times of sticks for duplication are
        ///     11.08, 11.06, 11.04, 11.02, 11.00
        ///     Also if minus time value is passed this mehtod return all sticks, that has to be duplicated from the start date. 
        /// </summary>
        /// <param name="timeFramePeriod">TimeFrame of bars.</param>
        /// <param name="time">How many bars left to duplicate or how many bars have been already duplicated(in this case pass as negative value) </param>
        /// <returns></returns>
        public static TimeSpan GetDateDeltaForDuplicate(this TimeFramePeriod timeFramePeriod, int time)
        {
            // Uses half the bar length per step; for example m4 with time 5 gives 10 minutes.
            return TimeSpan.FromMinutes(timeFramePeriod.GetLengthInMinutes() / 2d * time);
        }

        /// <summary>
        ///     Returns time delta for vertical all sticks, that has to be duplicate for a specific TimeSpan.
        ///     The startPoint is the time of filler(put into construction) stick.
        /// </summary>
        /// <param name="timeFramePeriod">TimeFrame of bars.</param>
        /// <param name="time">How many bars left to duplicate or how many bars have been already duplicated(in this case pass as negative value) </param>
        /// <returns></returns>
        public static TimeSpan GetDateDeltaForVerticalDuplicate(this TimeFramePeriod timeFramePeriod, int time)
        {
            // Uses the full bar length per step; for example m4 with time 5 gives 20 minutes.
            return TimeSpan.FromMinutes(timeFramePeriod.GetLengthInMinutes() * time);
        }

        public static int GetTotalMinutes(this TimeFramePeriod timeFramePeriod)
        {
            return _timePeriodInfo[timeFramePeriod.Value].LengthInMinutes;
        }

        /// <summary>
        ///     Use this method when date may has invalid time.
        ///     The hours and minutes of invalid date may has any value, not exact like 00, 04, 59.
        /// </summary>
        public static DateTime AddToDateByNYRegardlessInvalidTime(this TimeFramePeriod timeFramePeriod, DateTime date, int count, TimeZoneInfo sourceTimeZone)
        {
            return TimeFrameExtensions.AddToDate(timeFramePeriod, date, count, sourceTimeZone);
        }

        private static bool AggregationIsRestartedOnBeginningOfMonth(TimeFrame timeFrame)
        {
            // True for multi-day frames (D2, D3) and Monthly; Daily and Weekly run on without a
            // monthly restart.
            return timeFrame.GetTimeFrameType() == TimeFrameType.DaysTimeFrame && timeFrame != TimeFrame.Daily ||
                   timeFrame == TimeFrame.Monthly;
        }

        /// <summary>
        /// Applies NY timezone to the date, making it "midnight" manually
        /// </summary>
        private static DateTime ToNewYorkMidnight(DateTime date)
        {
            //Since every external datetime we get is in UTC, we can apply NY timezone manually to avoid executing TimeZoneInfo
            //Technically, somewhere on a globe, midnight may start later than NY.
            return date.AddHours(7);
        }

        private static DateTime GetStartOfTheMonthInLocal(DateTime dateTime)
        {
            return new DateTime(dateTime.Year, dateTime.Month, 1);
        }

        /// <summary>
        /// Inverse of ToNewYorkMidnight: moves a shifted date back by the same 7 hours.
        /// </summary>
        private static DateTime ToNewYorkOpenTime(DateTime dateWithRestart)
        {
            return dateWithRestart.AddHours(-7);
        }

        /// <summary>
        ///     Use this method when date may has invalid time.
        ///     The hours and minutes of invalid date may has any value, not exact like 00, 04, 59
        ///     Use TimeZoneInfo.ConvertTime
        /// </summary>
        public static DateTime AddToDateRegardlessIsTimeInvalid(this TimeFramePeriod timeFramePeriod, DateTime date, int count)
        {
            // For frames that restart monthly, a step that crosses into a new month snaps to that
            // month's first day instead of running on.
            if (AggregationIsRestartedOnBeginningOfMonth(timeFramePeriod.Value))
            {
                var newYorkMidnight = ToNewYorkMidnight(date);
                var afterAdd = newYorkMidnight.AddMinutes(count * timeFramePeriod.GetTotalMinutes());

                // Comparing Year * 12 + Month detects a month change; for example D3 from 30
                // January lands on 1 February, not 2 February.
                return ToNewYorkOpenTime(afterAdd.Year * 12 + afterAdd.Month > newYorkMidnight.Year * 12 + newYorkMidnight.Month
                    ? GetStartOfTheMonthInLocal(afterAdd)
                    : afterAdd);
            }

            return date.AddMinutes(count * timeFramePeriod.GetTotalMinutes());
        }

        private static DateTime GetStartOfTheWeekInLocal(DateTime dateTime)
        {
            dateTime = dateTime.Date;
            // DayOfWeek counts Sunday as 0, so adding 7 makes Sunday 6 days after Monday and the
            // week start Monday.
            var result = (int) dateTime.DayOfWeek - 1;
            if (result < 0)
            {
                result += 7;
            }

            return dateTime.AddDays(-result);
        }

        /// <summary>
        ///     Use this method when date may has invalid time.
        ///     The hours and minutes of invalid date may has any value, not exact like 00, 04, 59
        ///     This method also calculate NY timezone
        /// </summary>
        public static DateTime CutToOpenByNewYorkRegardlessIsInvalidTime(this TimeFramePeriod timeFramePeriod, DateTime date)
        {
            //Right now we are using only NY timezone to align the chart if it's Weekly, h12, D1, M1
            //Cut to open is better to transfer to LocalOffset because NY timezone can be changed, depending on desired timezone
            var timeFrameType = timeFramePeriod.Value.GetTimeFrameType();

            //Default restart time
            if (timeFrameType == TimeFrameType.MinutesTimeFrame)
            {
                // Minute bars are counted from Sunday 17:00 of the current week, taking the Monday
                // that ThisWeekMonday gives.
                var weekStart = date.ThisWeekMonday().AddDays(-1).AddHours(_5PM);
                var distance = date - weekStart;
                var differenceInMinutes = (int) Math.Truncate(distance.TotalMinutes);
                var timeFrameInMinutes = timeFramePeriod.GetTotalMinutes();
                // Truncation drops seconds; for example 23 minutes past the start on m5 cuts to
                // 20.
                var reminder = differenceInMinutes % timeFrameInMinutes;
                return weekStart.AddMinutes(differenceInMinutes - reminder);
            }

            //Default restart time
            if (timeFrameType == TimeFrameType.HoursTimeFrame || timeFramePeriod.Value == TimeFrame.Daily)
            {
                // Adding 24 keeps hours before 17 non-negative; for example hour 9 on h4 gives (9
                // + 7) % 4 = 0, so the bar stays at 9:00.
                var hourDelta = (date.Hour + 24 - _5PM) % (timeFramePeriod.GetTotalMinutes() / 60);
                // Minutes and seconds are dropped, and the kind is set to Unspecified.
                var dateOnly = new DateTime(date.Year, date.Month, date.Day, date.Hour, 0, 0, DateTimeKind.Unspecified);
                return dateOnly.AddHours(-hourDelta);
            }

            //Precedence is more important than monotony: days restart at the 1st day of every month
            if (timeFrameType == TimeFrameType.DaysTimeFrame)
            {
                var timeFrameDays = timeFramePeriod.GetTotalMinutes() / 60 / 24;
                var newYorkMidnight = ToNewYorkMidnight(date);
                var startOfTheMonth = GetStartOfTheMonthInLocal(newYorkMidnight);
                // Near the start of the month there is room for less than one full bar, so the bar
                // opens on the 1st.
                if (timeFrameDays > newYorkMidnight.Day)
                {
                    return ToNewYorkOpenTime(startOfTheMonth);
                }
                // For example D3 on the 8th is 7 days after the 1st, floor(7 / 3) = 2, so the bar
                // opens on the 7th.
                var cutToFloor = Math.Floor((newYorkMidnight - startOfTheMonth).TotalDays / timeFrameDays);
                var dateOnlyResult = new DateTime(newYorkMidnight.Year, newYorkMidnight.Month, 1, 0, 0, 0, DateTimeKind.Unspecified).AddDays(cutToFloor * timeFrameDays);
                return ToNewYorkOpenTime(dateOnlyResult);
            }

            //Special restart time - the week starts on monday and restarts at 0:00 NY 
            if (timeFramePeriod.Value == TimeFrame.Weekly)
            {
                // Weekly bars start on Monday at 0:00 in the shifted time, then are moved back by
                // 7 hours.
                return ToNewYorkOpenTime(GetStartOfTheWeekInLocal(ToNewYorkMidnight(date)));
            }

            if (timeFramePeriod.Value == TimeFrame.Monthly)
            {
                return ToNewYorkOpenTime(DateTime.SpecifyKind(GetStartOfTheMonthInLocal(ToNewYorkMidnight(date)), DateTimeKind.Unspecified));
            }

            // Reached only for frames not matched above; the result is the 1st of the month, moved
            // back by 7 hours.
            return ToNewYorkOpenTime(new DateTime(date.Year, date.Month, 1, 0, 0, 0, DateTimeKind.Unspecified));
        }
        
        public static TimeFrame? GetParentTimeFrame(this TimeFramePeriod timeFramePeriod)
        {
            return _timePeriodInfo[timeFramePeriod.Value].ParentTimeFrame;
        }

        public static bool IsSupportedDirectlyByServer(this TimeFramePeriod timeFramePeriod)
        {
            return _timePeriodInfo[timeFramePeriod.Value].IsSupportedByServer; 
        }

        public static TimeFrame GetActualTimeFrame(this TimeFramePeriod timeFramePeriod)
        {
            // Returns the frame actually requested from the server: the parent when there is one,
            // otherwise the frame itself.
            return timeFramePeriod.GetParentTimeFrame() ?? timeFramePeriod.Value;
        }

        public static int GetLengthInMinutes(this TimeFramePeriod timeFramePeriod)
        {
            // Monthly is taken as a fixed 31 days (44640 minutes).
            return timeFramePeriod.Value switch
            {
                TimeFrame.Minute => 1,
                TimeFrame.Minute2 => 2,
                TimeFrame.Minute3 => 3,
                TimeFrame.Minute4 => 4,
                TimeFrame.Minute5 => 5,
                TimeFrame.Minute6 => 6,
                TimeFrame.Minute7 => 7,
                TimeFrame.Minute8 => 8,
                TimeFrame.Minute9 => 9,
                TimeFrame.Minute10 => 10,
                TimeFrame.Minute15 => 15,
                TimeFrame.Minute20 => 20,
                TimeFrame.Minute30 => 30,
                TimeFrame.Minute45 => 45,
                TimeFrame.Hour => 60,
                TimeFrame.Hour2 => 120,
                TimeFrame.Hour3 => 180,
                TimeFrame.Hour4 => 240,
                TimeFrame.Hour6 => 360,
                TimeFrame.Hour8 => 480,
                TimeFrame.Hour12 => 720,
                TimeFrame.Daily => 1440,
                TimeFrame.Day2 => 2880,
                TimeFrame.Day3 => 4320,
                TimeFrame.Weekly => 10080,
                TimeFrame.Monthly => 44640,
                _ => throw new ArgumentOutOfRangeException(nameof(TimeFrame), $"Unknown value {timeFramePeriod.Value}"),
            };
        }
    }
}
