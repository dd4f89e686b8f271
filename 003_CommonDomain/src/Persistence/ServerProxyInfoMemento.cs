/*
 * Plain settable state describing a server proxy: its address, host and display names, and two
 * latencies, one of them optional.
 */
using System;

namespace Common.Domain.Persistence
{
    public class ServerProxyInfoMemento
    {
        public ServerProxyInfoMemento()
        {
            // Starts as an empty array rather than null, so a fresh instance can be enumerated,
            // though the setter still accepts null.
            ProxyEnvironments = new ProxyEnvironmentMemento[0];
        }

        public string ServerIpAddress { get; set; }
        public TimeSpan ProxyToServerLatency { get; set; }
        public TimeSpan? UserToProxyLatency { get; set; }
        public string FriendlyName { get; set; }
        public string HostName { get; set; }
        public ProxyEnvironmentMemento[] ProxyEnvironments { get; set; }
    }
}
