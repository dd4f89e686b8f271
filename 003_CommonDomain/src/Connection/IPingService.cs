/*
 * Ping reporting with readiness status: PingSent has no data, while PingReceived and OnPingTimeout
 * each carry a TimeSpan.
 */
using Common.Domain.Application.Ready;
using System;

namespace Common.Domain.Connection
{
    public interface IPingService : IReadyStatusProvider
    {
        event Action<TimeSpan> PingReceived;

        event Action<TimeSpan> OnPingTimeout;

        event Action PingSent;
    }
}
