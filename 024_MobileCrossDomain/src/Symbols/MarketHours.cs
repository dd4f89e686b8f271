using System;
using System.Collections.Generic;
using System.Linq;
using dorlaTor.API.Collections;
using dorlaTor.API.Internals;

namespace Mobile.CrossDomain.Symbols
{
    /// <summary>
    /// A symbol's weekly trading sessions, checked against the server time in the algo's time zone.
    /// Sessions are placed on a week that starts on Sunday 00:00; one whose end comes before its
    /// start runs over the end of the week.
    /// </summary>
    public class MarketHours : dorlaTor.API.Internals.MarketHours
    {
        private static readonly TimeSpan Week = TimeSpan.FromDays(7);
        private readonly IServer _server;

        public MarketHours(IList<TradingSession> sessions, IServer server)
        {
            _server = server;
            Sessions = new ReadonlyList<dorlaTor.API.Internals.TradingSession>(sessions.Cast<dorlaTor.API.Internals.TradingSession>().ToList());
        }

        public IReadonlyList<dorlaTor.API.Internals.TradingSession> Sessions { get; }

        public bool IsOpened()
        {
            return IsOpened(_server.Time);
        }

        public bool IsOpened(DateTime datetime)
        {
            var time = ToWeekTime(datetime.DayOfWeek, datetime.TimeOfDay);
            return Sessions.Any(session => Contains(session, time));
        }

        /// <summary>
        /// Zero when the market is closed; otherwise the time to the end of the open session,
        /// following on through sessions that start where the previous one ends.
        /// </summary>
        public TimeSpan TimeTillClose()
        {
            var now = _server.Time;
            var time = ToWeekTime(now.DayOfWeek, now.TimeOfDay);
            var result = TimeSpan.Zero;

            for (var step = 0; step <= Sessions.Count; step++)
            {
                var session = Sessions.FirstOrDefault(s => Contains(s, time));
                if (session == null)
                {
                    break;
                }

                var tillEnd = Modulo(ToWeekTime(session.EndDay, session.EndTime) - time);
                if (tillEnd == TimeSpan.Zero)
                {
                    tillEnd = Week;
                }

                result += tillEnd;
                time = Modulo(time + tillEnd);
                if (result >= Week)
                {
                    return Week;
                }
            }

            return result;
        }

        /// <summary>
        /// Zero when the market is open; otherwise the time to the nearest session start.
        /// </summary>
        public TimeSpan TimeTillOpen()
        {
            var now = _server.Time;
            var time = ToWeekTime(now.DayOfWeek, now.TimeOfDay);
            if (Sessions.Any(session => Contains(session, time)))
            {
                return TimeSpan.Zero;
            }

            return Sessions.Select(session => Modulo(ToWeekTime(session.StartDay, session.StartTime) - time))
                .DefaultIfEmpty(TimeSpan.Zero)
                .Min();
        }

        private static bool Contains(dorlaTor.API.Internals.TradingSession session, TimeSpan time)
        {
            var start = ToWeekTime(session.StartDay, session.StartTime);
            var end = ToWeekTime(session.EndDay, session.EndTime);
            return start <= end
                ? time >= start && time < end
                : time >= start || time < end;
        }

        private static TimeSpan ToWeekTime(DayOfWeek day, TimeSpan timeOfDay)
        {
            return TimeSpan.FromDays((int) day) + timeOfDay;
        }

        private static TimeSpan Modulo(TimeSpan value)
        {
            var ticks = value.Ticks % Week.Ticks;
            return TimeSpan.FromTicks(ticks < 0 ? ticks + Week.Ticks : ticks);
        }
    }
}
