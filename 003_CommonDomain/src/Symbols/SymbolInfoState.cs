using System;
using System.Collections.Generic;

namespace Common.Domain.Symbols
{
    /// <summary>
    /// Troubleshooting snapshot of one subscribed symbol: its name and trading sessions.
    /// </summary>
    public class SymbolInfoState
    {
        public SymbolInfoState(string name, IEnumerable<MarketSession> marketSessions, TimeZoneInfo scheduleTimeZone)
        {
            Name = name;
            MarketSessions = marketSessions;
            ScheduleTimeZone = scheduleTimeZone;
        }

        public string Name { get; }

        public IEnumerable<MarketSession> MarketSessions { get; }

        public TimeZoneInfo ScheduleTimeZone { get; }
    }
}
