/*
 * Holds one proxy's troubleshooting data: display name, host, server address and both latencies.
 * Every value is a string, stored exactly as passed and set once in the constructor.
 */
namespace Common.Infrastructure.Connection.Connections.BestProxy.Troubleshooting
{
    public class ProxyInfoState
    {
        public ProxyInfoState(string friendlyName, string hostName, string serverIpAddress, string userToProxyLatency,
            string proxyToServerLatency)
        {
            FriendlyName = friendlyName;
            HostName = hostName;
            ServerIpAddress = serverIpAddress;
            UserToProxyLatency = userToProxyLatency;
            ProxyToServerLatency = proxyToServerLatency;
        }

        public string FriendlyName { get; }
        public string HostName { get; }
        public string ServerIpAddress { get; }
        /// <summary>
        /// The latencies are text here, so any sorting or arithmetic on them has to parse them
        /// first.
        /// </summary>
        public string UserToProxyLatency { get; }
        public string ProxyToServerLatency { get; }
    }
}
