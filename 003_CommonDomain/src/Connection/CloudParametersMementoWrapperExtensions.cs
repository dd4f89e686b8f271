/*
 * Builds a multi-line log text from a cloud parameters memento: two fixed lines of server and
 * product fields, then one line per proxy, each ending in the platform newline.
 */
using System;
using System.Linq;
using Common.Domain.Extensions;

namespace Common.Domain.Connection
{
    public static class CloudParametersMementoWrapperExtensions
    {
        /// <summary>
        /// The stored server settings and proxies, one per line, for logs.
        /// </summary>
        public static string FormatForLog(this ICloudParametersMementoWrapper wrapper)
        {
            var newLine = Environment.NewLine;
            // A missing proxy configuration or proxy list falls back to an empty array, so the
            // text then ends after the two fixed lines.
            var proxies = wrapper.ProxyConfiguration?.ProxyInfos ?? new ProxyInfo[0];

            return $"Server: {wrapper.Server}, HostName: {wrapper.HostName}, TradingPort: {wrapper.TradingPort}{newLine}"
                   + $"ProductId: {wrapper.ProductId}, PlantId: {wrapper.PlantId}, Broker: {wrapper.ImmutableSimplifiedBrokerName}, IsBpaChosen: {wrapper.IsBpaChosen}{newLine}"
                   + string.Concat(proxies.Select(proxy => proxy.FormatForLog() + newLine));
        }
    }
}
