/*
 * Disposable connection whose Connect and MeasureLatency calls yield a latency as a TimeSpan.
 */
using System;

namespace Common.Infrastructure.Connection.Connections.BestProxy.Measure
{
    public interface IProxyLatencyMeasureConnection : IDisposable
    {
        void Connect();
        TimeSpan MeasureLatency();
    }
}
