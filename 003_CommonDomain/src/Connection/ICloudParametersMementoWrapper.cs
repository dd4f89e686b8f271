/*
 * Keeps cloud connection settings: proxy configuration, server, host name, trading port, and
 * product, plant and broker names. IsBpaChosen is the only settable property. SaveNewConfiguration
 * stores a proxy configuration, and SetUser2ProxyLatency records a nullable latency per host name,
 * next to the UserToProxyLatencyChanged event.
 */
using Common.Domain.FIX.ConnectionSettings;
using Common.Domain.Localization;
using System;

namespace Common.Domain.Connection
{
    public interface ICloudParametersMementoWrapper
    {
        ProxyConfigurationWithFixInfo ProxyConfiguration { get; }
        bool IsBpaChosen { get; set; }
        string ProductId { get; }
        string PlantId { get; }
        string ImmutableSimplifiedBrokerName { get; }
        int TradingPort { get; }
        string Server { get; }
        string HostName { get; }

        event Action<string> UserToProxyLatencyChanged;

        void SaveNewConfiguration(ProxyConfigurationWithFixInfo configuration);
        void SetUser2ProxyLatency(string hostName, TimeSpan? latency);
        /// <summary>
        /// Every parameter is optional with a null default, so callers can name just the ones they
        /// pass.
        /// </summary>
        void SaveServerConfig(string server = null, string hostName = null, int? tradingPort = null, string productId = null, string immutableSimplifiedBrokerName = null, string plantId = null);
    }
}
