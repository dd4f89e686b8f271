/*
 * Converts an offset in seconds from the start of a week into a day of week and a time of day.
 */
using System;

namespace Common.Domain.Time
{
    public class TradingTime
    {
        public TradingTime(int seconds)
        {
            if (seconds > TimeSpan.FromDays(7).TotalSeconds || seconds < 0)
            {
                throw new ArgumentException("Number of seconds must be less or equal to total seconds in a week",
                    "seconds");
            }

            var timeInWeek = TimeSpan.FromSeconds(seconds);
            // The truncated day count maps directly onto DayOfWeek, where 0 is Sunday; for
            // example, 90000 seconds is 1 day and 1 hour, which gives Monday and 01:00:00.
            var days = (int)timeInWeek.TotalDays;
            DayOfWeek = (DayOfWeek)days;
            Time = timeInWeek - TimeSpan.FromDays(days);
        }

        public DayOfWeek DayOfWeek { get; }

        public TimeSpan Time { get; }
    }
}
