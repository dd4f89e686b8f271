using System;

namespace Core.Framework.Extension.Extensions
{
    /// <summary>
    /// Calendar steps on the date part. Weeks run Monday to Sunday, so a Sunday belongs to the
    /// week of the Monday six days before it. Results keep the Kind of the given date.
    /// </summary>
    public static class DateTimeExtensions
    {
        private const int SecondsInDay = 24 * 60 * 60;

        public static DateTime Yesterday(this DateTime dateTime)
        {
            return dateTime.Date.AddDays(-1);
        }

        public static DateTime Tomorrow(this DateTime dateTime)
        {
            return dateTime.Date.AddDays(1);
        }

        /// <summary>
        /// Whether dateTime falls on the calendar day before now's day.
        /// </summary>
        public static bool IsYesterday(this DateTime dateTime, DateTime now)
        {
            return dateTime.Date == now.Yesterday();
        }

        public static bool IsToday(this DateTime dateTime, DateTime now)
        {
            return dateTime.Date == now.Date;
        }

        public static bool IsTomorrow(this DateTime dateTime, DateTime now)
        {
            return dateTime.Date == now.Tomorrow();
        }

        /// <summary>
        /// The last tick of the day: 2024-05-03 10:00 gives 2024-05-03 23:59:59.9999999.
        /// </summary>
        public static DateTime EndOfTheDay(this DateTime dateTime)
        {
            return dateTime.Date.AddDays(1).AddTicks(-1);
        }

        /// <summary>
        /// Midnight of the Monday of the week holding the date: Sunday 2024-05-05 gives Monday
        /// 2024-04-29.
        /// </summary>
        public static DateTime ThisWeekMonday(this DateTime dateTime)
        {
            var daysFromMonday = ((int)dateTime.DayOfWeek + 6) % 7;
            return dateTime.Date.AddDays(-daysFromMonday);
        }

        public static DateTime LastWeekMonday(this DateTime dateTime)
        {
            return dateTime.ThisWeekMonday().AddDays(-7);
        }

        public static DateTime NextWeekMonday(this DateTime dateTime)
        {
            return dateTime.ThisWeekMonday().AddDays(7);
        }

        public static DateTime NextWeekSunday(this DateTime dateTime)
        {
            return dateTime.NextWeekMonday().AddDays(6);
        }

        /// <summary>
        /// The last tick of the Sunday that ends the week holding the date.
        /// </summary>
        public static DateTime EndOfTheWeek(this DateTime dateTime)
        {
            return dateTime.ThisWeekMonday().AddDays(7).AddTicks(-1);
        }

        /// <summary>
        /// Seconds since Sunday 00:00, the day DayOfWeek counts as 0: Monday 01:00 gives 90000.
        /// </summary>
        public static int GetSecondsFromStartOfTheWeek(this DateTime dateTime)
        {
            return (int)dateTime.DayOfWeek * SecondsInDay + (int)dateTime.TimeOfDay.TotalSeconds;
        }

        /// <summary>
        /// The earlier of the two dates; on a tie the first is returned.
        /// </summary>
        public static DateTime Min(this DateTime dateTime, DateTime other)
        {
            return other < dateTime ? other : dateTime;
        }

        /// <summary>
        /// The later of the two dates; on a tie the first is returned.
        /// </summary>
        public static DateTime Max(this DateTime dateTime, DateTime other)
        {
            return other > dateTime ? other : dateTime;
        }

        /// <summary>
        /// Reads the date as a time in sourceTimeZone whatever its Kind, and returns the same
        /// moment in destinationTimeZone. A time that does not exist in sourceTimeZone throws
        /// ArgumentException.
        /// </summary>
        public static DateTime ConvertTime(this DateTime dateTime, TimeZoneInfo sourceTimeZone, TimeZoneInfo destinationTimeZone)
        {
            var unspecified = DateTime.SpecifyKind(dateTime, DateTimeKind.Unspecified);
            return TimeZoneInfo.ConvertTime(unspecified, sourceTimeZone, destinationTimeZone);
        }
    }
}
