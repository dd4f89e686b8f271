/*
 * Produces the best-proxy sequence of ProxyInfo for a given proxy array.
 */
using System.Collections.Generic;
using Common.Domain.Connection;

namespace Common.Infrastructure.Connection.Connections.BestProxy.Iterator
{
    public interface IBestProxySequenceFactory
    {
        IEnumerable<ProxyInfo> Create(ProxyInfo[] proxyInfos);
    }
}
