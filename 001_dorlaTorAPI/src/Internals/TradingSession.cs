/*
 * One trading window, given as start and end days, each with a TimeSpan time.
 */
using System;

namespace dorlaTor.API.Internals
{
    public interface TradingSession
    {
        DayOfWeek StartDay { get; }

        DayOfWeek EndDay { get; }

        TimeSpan StartTime { get; }

        TimeSpan EndTime { get; }
    }
}
