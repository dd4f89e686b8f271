/*
 * Immutable, serializable weekly session, defined by a start day and time and an end day and time
 * that may fall on different days.
 */
using System;

namespace Mobile.CrossDomain.Symbols
{
    /// <summary>
    /// One weekly trading session, in the algo's time zone.
    /// </summary>
    [Serializable]
    public class TradingSession : dorlaTor.API.Internals.TradingSession
    {
        public TradingSession(DayOfWeek startDay, TimeSpan startTime, DayOfWeek endDay, TimeSpan endTime)
        {
            StartDay = startDay;
            StartTime = startTime;
            EndDay = endDay;
            EndTime = endTime;
        }

        public DayOfWeek StartDay { get; }

        public TimeSpan StartTime { get; }

        public DayOfWeek EndDay { get; }

        public TimeSpan EndTime { get; }

        public override string ToString()
        {
            // Prints, for example, "Monday 08:00:00 - Friday 17:00:00", using the default
            // DayOfWeek and TimeSpan formats.
            return $"{StartDay} {StartTime} - {EndDay} {EndTime}";
        }
    }
}
