/*
 * Disposable monitor raising an event on market data ping timeout and one per received ping,
 * carrying a TimeSpan.
 */
using System;

namespace Common.Infrastructure.Connection.Ping
{
    public interface IMarketDataConnectionPingTimeoutMonitor : IDisposable
    {
        event Action PingTimeout;
        event Action<TimeSpan> PingReceived;
    }
}
