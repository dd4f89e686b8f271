/*
 * Fluent TimeSpan helpers; for example, 2.Days().Hours(3).Minutes(30) builds 2 days, 3 hours and
 * 30 minutes.
 */
using System;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Time
{
    public static class TimeSpanBuilder
    {
        public static TimeSpan Days(this int days)
        {
            return new TimeSpan(days, 0, 0, 0);   
        }

        /// <summary>
        /// Identical to Days, for singular use such as 1.Day().
        /// </summary>
        public static TimeSpan Day(this int days)
        {
            return new TimeSpan(days, 0, 0, 0);   
        }

        public static TimeSpan Hours(this TimeSpan timeSpan, int hours)
        {
            // The receiver here is an int, so hours.Hours() binds to the imported int extension
            // and not to this TimeSpan method.
            return timeSpan.Add(hours.Hours());
        }

        public static TimeSpan Minutes(this TimeSpan timeSpan, int minutes)
        {
            return timeSpan.Add(minutes.Minutes());
        }
    }
}
