/*
 * Immutable pair of a host name and a latency. The latency is nullable, so a host can be carried
 * without a measured value.
 */
using System;

namespace Common.Infrastructure.Connection.Connections.BestProxy.Measure
{
    public class HostLatency
    {
        public string HostName { get; }
        public TimeSpan? Latency { get; }

        public HostLatency(string hostName, TimeSpan? latency)
        {
            HostName = hostName;
            Latency = latency;
        }
    }
}
