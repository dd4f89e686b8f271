/*
 * Market schedule: trading sessions, open checks now or at a given time, and time-until-close/open
 * spans.
 */
using dorlaTor.API.Collections;
using System;

namespace dorlaTor.API.Internals
{
    public interface MarketHours
    {
        IReadonlyList<TradingSession> Sessions { get; }

        bool IsOpened();
        bool IsOpened(DateTime datetime);

        TimeSpan TimeTillClose();

        TimeSpan TimeTillOpen();
    }
}
