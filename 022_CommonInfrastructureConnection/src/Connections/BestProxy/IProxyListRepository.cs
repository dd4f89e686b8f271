/*
 * Exposes the current proxies, builds a best-proxy sequence from them and raises an event when a
 * new list is downloaded.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Connection;

namespace Common.Infrastructure.Connection.Connections.BestProxy
{
    public interface IProxyListRepository
    {
        ProxyInfo[] AllProxies { get; }
        IEnumerable<ProxyInfo> CreateBestProxySequence();
        event Action NewProxyListDownloaded;
    }
}
