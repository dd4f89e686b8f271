/*
 * Narrows proxy lists, either by an environment name or by latency, yielding the proxies that
 * remain.
 */
using System.Collections.Generic;
using Common.Domain.Connection;

namespace Common.Infrastructure.Connection.Connections.Server
{
    public interface IProxyListFilterService
    {
        IEnumerable<ProxyInfo> FilterByEnvironment(IEnumerable<ProxyInfo> proxyInfos, string environment);
        IEnumerable<ProxyInfo> GetAvailableByLatency(ProxyInfo[] proxyInfos);
    }
}
