/*
 * Builds a troubleshooting snapshot of the proxies in the current cloud-parameter proxy
 * configuration. It produces one ProxyInfoState per proxy, in list order, with both latencies
 * turned into text by ToLatencyString. Each GetState call reads the memento again, so the snapshot
 * reflects the configuration at that moment.
 */
using System.Linq;
using Common.Domain.Application;
using Common.Domain.Connection;
using Common.Domain.Extensions;

namespace Common.Infrastructure.Connection.Connections.BestProxy.Troubleshooting
{
    public class ProxyListRepositoryTroubleshootingProvider : ITroubleshootingServiceStateProvider
    {
        private readonly ICloudParametersMementoWrapper _mementoWrapper;

        public ProxyListRepositoryTroubleshootingProvider(ICloudParametersMementoWrapper mementoWrapper)
        {
            _mementoWrapper = mementoWrapper;
        }

        public IServiceState GetState()
        {
            ProxyInfo[] proxyInfos = _mementoWrapper.ProxyConfiguration.ProxyInfos;
            return new ProxyListState
            {
                Proxies = proxyInfos.Select(CreateProxyState).ToArray()
            };
        }

        private static ProxyInfoState CreateProxyState(ProxyInfo proxyInfo)
        {
            // UserToProxyLatency can be null, since the cloud parser creates proxies that way; it
            // is passed to ToLatencyString as it is.
            string userToProxyLatency = proxyInfo.UserToProxyLatency.ToLatencyString();
            string proxyToServerLatency = proxyInfo.ProxyToServerLatency.ToLatencyString();
            return new ProxyInfoState(proxyInfo.FriendlyName, proxyInfo.HostName, proxyInfo.IPAddress, userToProxyLatency, proxyToServerLatency);
        }
    }
}
