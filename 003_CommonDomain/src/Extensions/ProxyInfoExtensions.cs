/*
 * Formats a proxy's address and latencies as one line for logging.
 */
using Common.Domain.Connection;

namespace Common.Domain.Extensions
{
    public static class ProxyInfoExtensions
    {
        public static string FormatForLog(this ProxyInfo proxyInfo)
        {
            // Milliseconds is the TimeSpan's millisecond component (0–999), not the total, so 1.2
            // s prints 200. A null latency prints "N/A".
            var userToProxyLatency = proxyInfo.UserToProxyLatency?.Milliseconds.ToString() ?? "N/A";
            return $"ServerIpAddress: {proxyInfo.IPAddress}, ProxyLatency: {userToProxyLatency}, ServerLatency: {proxyInfo.ProxyToServerLatency}";
        }
    }
}
