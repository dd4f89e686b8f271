/*
 * Named session: active at a UTC time, and time until active.
 */
using System;

namespace Common.ViewModels.MarketSessions
{
    interface IMarketSession
    {
        string Name { get; }
        bool WorksAt(DateTime utcTime);
        TimeSpan TimeTillActive(DateTime utcTime);
    }
}
