using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Extensions
{
    public static class TimeSpanFormattingExtensions
    {
        /// <summary>
        /// Lists the non-zero whole parts from days down to seconds: 1 hour 2 minutes 5 seconds
        /// gives "1h 2m 5s"; a span under a second gives "0s".
        /// </summary>
        public static string ToDaysHoursMinutesSecondsString(this TimeSpan timeSpan)
        {
            var parts = new List<string>();

            if (timeSpan.Days != 0)
                parts.Add(timeSpan.Days + "d");
            if (timeSpan.Hours != 0)
                parts.Add(timeSpan.Hours + "h");
            if (timeSpan.Minutes != 0)
                parts.Add(timeSpan.Minutes + "m");
            if (timeSpan.Seconds != 0 || parts.Count == 0)
                parts.Add(timeSpan.Seconds + "s");

            return string.Join(" ", parts);
        }
    }
}
