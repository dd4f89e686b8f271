/*
 * Troubleshooting state named "ServerProxyInfos" that holds one entry per proxy; Proxies stays
 * null until it is set.
 */
using System.Collections.Generic;
using Common.Domain.Application;

namespace Common.Infrastructure.Connection.Connections.BestProxy.Troubleshooting
{
    public class ProxyListState : IServiceState
    {
        public string Name { get; } = "ServerProxyInfos";

        public IEnumerable<ProxyInfoState>? Proxies { get; set; }
    }
}
