/*
 * Snapshot of the local, UTC and server clocks, captured once in the constructor and reported as
 * the service state named "TimeInfo".
 */
using System;

using Common.Domain.Application;

namespace Common.Domain.Time
{
    public class TimeInfoState : IServiceState
    {
        public TimeInfoState(IObsoleteTimeService timeService, ILocalTimeService localTimeService)
        {
            Localtime = localTimeService.LocalNow;
            UtcTime = localTimeService.LocalUtcNow;
            // The server time is read last, so the three values come from slightly different
            // instants.
            ServerTime = timeService.ServerUtcNow;
        }

        public DateTime Localtime { get; }

        public DateTime UtcTime { get; }

        public DateTime ServerTime { get; }

        public string Name { get; } = "TimeInfo";
    }
}
