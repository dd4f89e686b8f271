/*
 * Narrows and orders proxy lists: one method filters them by environment, the other ranks them by
 * known latency.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Connection;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Connection.Connections.Server
{
    [Export(InstanceKind.Single, typeof(IProxyListFilterService))]
    public class ProxyListFilterService : IProxyListFilterService
    {
        /// <summary>
        /// Proxies with no environment list are kept for any environment. For example, with "prod",
        /// a proxy with an empty list is kept, one listing only "test" is dropped, and one listing
        /// "test" and "prod" is kept. The result is lazy.
        /// </summary>
        public IEnumerable<ProxyInfo> FilterByEnvironment(IEnumerable<ProxyInfo> proxyInfos, string environment)
        {
            return proxyInfos.Where(info =>
                info.ProxyEnvironments.IsNullOrEmpty() ||
                info.ProxyEnvironments.Any(proxyEnvironment => proxyEnvironment.EnvironmentName == environment));
        }

        /// <summary>
        /// For example, A with 20 user and 30 server latency sums to 50, B with 10 and 60 sums to
        /// 70, and C has no user latency and 5 server latency. The order is A, B, C, because
        /// entries with a user latency always come before those without.
        /// </summary>
        public IEnumerable<ProxyInfo> GetAvailableByLatency(ProxyInfo[] proxyInfos)
        {
            var result = new List<ProxyInfo>();
            
            // sort by the available latency information
            if (proxyInfos.Any(info => info.UserToProxyLatency.HasValue))
            {
                result.AddRange(proxyInfos
                    .Where(info => info.UserToProxyLatency.HasValue)
                    .OrderBy(info => info.UserToProxyLatency + info.ProxyToServerLatency));
            }
            
            // fallback, add those without latency
            result.AddRange(proxyInfos
                .Where(info => !info.UserToProxyLatency.HasValue)
                .OrderBy(info => info.ProxyToServerLatency));
            return result;
        }
    }
}
