/*
 * Formats time-zone-style offsets and converts positions in a week to numbers. GetFormattedOffset
 * prints a sign and the whole hours, adding minutes only when they are non-zero: 5:30 gives
 * "+5:30", -3:00 gives "-3" and zero gives "+0"; GetShortOffsetName prefixes "UTC". The
 * TimesSpanHelper methods count from the start of Sunday, so Monday 08:30 is 1440 + 510 = 1950
 * minutes.
 */
using System;

namespace Core.Framework.Extension.Extensions
{
    public static class TimeSpanExtensions
    {
        public static string GetFormattedOffset(this TimeSpan timeSpan)
        {
            // Hours and Minutes are the parts within a day, so any whole days in the span are left
            // out of the text.
            int hours = Math.Abs(timeSpan.Hours);
            int minutes = Math.Abs(timeSpan.Minutes);

            string hourPart = (timeSpan >= TimeSpan.Zero ? hours.ToString("+0.##;") : hours.ToString("-0.##;"));
            string minutePart = (minutes == 0 ? string.Empty : string.Format(":{0:00}", minutes));

            return hourPart + minutePart;
        }

        public static string GetShortOffsetName(this TimeSpan timeSpan)
        {
            return "UTC" + timeSpan.GetFormattedOffset();
        }

        public static TimeSpan TimeOfDaySecondsPrecision(this TimeSpan timeSpan)
        {
            // The remainder drops whole days and the integer division drops partial seconds, so 1
            // day 2:03:04.9 becomes 2:03:04.
            return TimeSpan.FromSeconds((timeSpan.Ticks % TimeSpan.TicksPerDay) / TimeSpan.TicksPerSecond);
        }

        public static TimeSpan Max(TimeSpan x, TimeSpan y)
        {
            if (x > y)
                return x;

            return y;
        }

        public static TimeSpan Min(TimeSpan x, TimeSpan y)
        {
            if (x < y)
                return x;

            return y;
        }
    }
}

namespace Core.Framework.Extension.Extensions
{
    public class TimesSpanHelper
    {
        public static int ToMinutes(DayOfWeek dayOfWeek, TimeSpan timeOfDay)
        {
            // checked makes a total beyond the int range throw OverflowException instead of
            // producing a wrapped value.
            return checked((int) (TimeSpan.FromDays((int) dayOfWeek) + timeOfDay).TotalMinutes);
        }

        public static int ToSeconds(DayOfWeek dayOfWeek, TimeSpan timeOfDay)
        {
            return checked((int) (TimeSpan.FromDays((int) dayOfWeek) + timeOfDay).TotalSeconds);
        }

        public static int ToMilliseconds(DayOfWeek dayOfWeek, TimeSpan timeOfDay)
        {
            return checked((int) (TimeSpan.FromDays((int) dayOfWeek) + timeOfDay).TotalMilliseconds);
        }
    }
}
