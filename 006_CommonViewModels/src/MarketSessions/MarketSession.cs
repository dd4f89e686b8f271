/*
 * Models one trading session as a daily local-time window in a given time zone, closed on local
 * Saturdays and Sundays. WorksAt converts a UTC instant to the zone's local time and tests it
 * against the window, including windows that wrap past midnight. TimeTillActive builds on WorksAt
 * to measure the wait until the next opening, moving weekend dates forward to Monday.
 */
using System;

namespace Common.ViewModels.MarketSessions
{
    internal class MarketSession : IMarketSession
    {
        private readonly TimeSpan _localEnd;


        private readonly TimeSpan _localStart;
        private readonly TimeZoneInfo _timeZoneInfo;

        public MarketSession(string name, TimeSpan localStart, TimeSpan localEnd, TimeZoneInfo timeZoneInfo)
        {
            Name = name;
            _localStart = localStart;
            _localEnd = localEnd;
            _timeZoneInfo = timeZoneInfo;
        }

        public string Name { get; }

        /// <summary>
        /// The end is exclusive: with 8:00–16:00, local 16:00 is closed. With a wrapping window
        /// such as 22:00–06:00, both 23:00 and 05:00 count, but only on local weekdays.
        /// </summary>
        public bool WorksAt(DateTime utcTime)
        {
            var time = TimeZoneInfo.ConvertTime(DateTime.SpecifyKind(utcTime, DateTimeKind.Utc), _timeZoneInfo);
            if (time.DayOfWeek == DayOfWeek.Saturday || time.DayOfWeek == DayOfWeek.Sunday)
                return false;

            var timeOfDay = time.TimeOfDay;

            if (_localStart < _localEnd)
                return timeOfDay >= _localStart && timeOfDay < _localEnd;
            return timeOfDay >= _localStart || timeOfDay < _localEnd;
        }

        /// <summary>
        /// Returns zero while open, otherwise the span from local now to the next local start; both
        /// sides are local clock times from ConvertTime.
        /// </summary>
        public TimeSpan TimeTillActive(DateTime utcTime)
        {
            var currentTime = TimeZoneInfo.ConvertTime(DateTime.SpecifyKind(utcTime, DateTimeKind.Utc), _timeZoneInfo);
            if (WorksAt(utcTime))
                return TimeSpan.Zero;
            var date = GetMarketActiveDate(currentTime.Date);
            if (_localEnd <= _localStart)
            {
                // Overnight window: a weekday opens at midnight when its early part is not empty.
                if (date != currentTime.Date)
                    return date.Add(_localEnd > TimeSpan.Zero ? TimeSpan.Zero : _localStart) - currentTime;
                return date.Add(_localStart) - currentTime;
            }
            var start = date.Add(_localStart);
            var end = date.Add(_localEnd);

            // If today's window has already ended, move on to the next weekday. For example,
            // Friday 17:00 with 8:00–16:00 steps to Saturday, which becomes Monday, giving 2 days
            // 15 hours.
            if (currentTime > end)
            {
                date = date.AddDays(1);
                date = GetMarketActiveDate(date);

                start = date.Add(_localStart);
                end = date.Add(_localEnd);
            }

            if (currentTime >= start && currentTime <= end)
                return TimeSpan.Zero;

            return start - currentTime;
        }

        /// <summary>
        /// Moves a Saturday forward two days and a Sunday one day, so the result is always a
        /// weekday.
        /// </summary>
        private static DateTime GetMarketActiveDate(DateTime date)
        {
            if (date.DayOfWeek == DayOfWeek.Saturday)
                date = date.AddDays(2);
            else if (date.DayOfWeek == DayOfWeek.Sunday)
                date = date.AddDays(1);
            return date;
        }
    }
}
