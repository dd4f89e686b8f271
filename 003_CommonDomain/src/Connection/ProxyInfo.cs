/*
 * Describes one proxy endpoint with its address, names, measured latencies and the environments it
 * serves.
 */
using System;

namespace Common.Domain.Connection
{
    public class ProxyInfo
    {
        public ProxyInfo(
            string ipAddress,
            TimeSpan? userToProxyLatency,
            TimeSpan proxyToServerLatency,
            string friendlyName,
            string hostName,
            params ProxyEnvironment[] proxyEnvironments)
        {
            IPAddress = ipAddress;
            FriendlyName = friendlyName;
            HostName = hostName;
            UserToProxyLatency = userToProxyLatency;
            ProxyToServerLatency = proxyToServerLatency;
            // The params array is stored as passed: no arguments give an empty array, while an
            // explicit null is stored as null.
            ProxyEnvironments = proxyEnvironments;
        }

        public string FriendlyName { get; }

        public ProxyEnvironment[] ProxyEnvironments { get; }

        /// <summary>
        /// Only mutable member; CloudParametersMementoWrapper writes it when carrying over or
        /// updating measured latencies.
        /// </summary>
        public TimeSpan? UserToProxyLatency { get; set; }

        public string HostName { get; }

        public TimeSpan ProxyToServerLatency { get; }

        public string IPAddress { get; }
    }
}
