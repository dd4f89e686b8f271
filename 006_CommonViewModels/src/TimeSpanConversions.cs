/*
 * Renders a TimeSpan as cascading two-digit day, hour and minute parts, falling back to seconds
 * only when the span has no whole minute.
 */
using System;
using System.Text;

namespace Common.ViewModels
{
    public class TimeSpanConversions
    {
        public static string ConvertTimespanToStringWithSeconds(TimeSpan timeSpan)
        {
            var sb = new StringBuilder();
            if (timeSpan.Days > 0)
            {
                sb.Append($"{timeSpan.Days:00}d: ");
            }

            // Once a larger unit is printed, smaller ones follow even when zero, so exactly one
            // day gives "01d: 00h: 00m".
            if (timeSpan.Hours > 0 || sb.Length > 0)
            {
                sb.Append($"{timeSpan.Hours:00}h: ");
            }

            if (timeSpan.Minutes > 0 || sb.Length > 0)
            {
                sb.Append($"{timeSpan.Minutes:00}m");
            }

            if (sb.Length == 0)
            {
                sb.Append($"{timeSpan.Seconds:00}s");
            }
                
            return sb.ToString();
        }
    }
}
