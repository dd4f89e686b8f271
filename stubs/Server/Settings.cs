using System.Net;
using Newtonsoft.Json.Linq;

namespace Server
{
    /// <summary>
    /// What the stand-in takes from the app's settings file (016 Assets/BuildConfiguration.json): the loopback host and
    /// name of the proxy the app connects to, the trading and hub ports, the HTTP addresses, the plant and application.
    /// </summary>
    public sealed class Settings
    {
        public IPAddress Address { get; private init; }
        public string HostName { get; private init; }
        public int TradingPort { get; private init; }
        public int HubPort { get; private init; }
        public Uri ProxyListUrl { get; private init; }
        public Uri MaintenanceUrl { get; private init; }
        /// <summary>Where the app posts its error reports (CBraltarUrl).</summary>
        public Uri ReportUrl { get; private init; }
        /// <summary>Where the app posts the troubleshooting report the user asks to send (CBraltarTroubleshootingUrl).</summary>
        public Uri TroubleshootingUrl { get; private init; }
        public string PlantId { get; private init; }
        public string ApplicationId { get; private init; }
        public string BrokerName { get; private init; }

        public static Settings Read(string path)
        {
            var json = JObject.Parse(File.ReadAllText(path));
            var proxy = (JObject)json["ProxyList"]?["ProxyInfos"]?.FirstOrDefault()
                        ?? throw new InvalidDataException($"{path}: ProxyList.ProxyInfos is empty");
            var address = IPAddress.Parse((string)proxy["IPAddress"]);
            var settings = new Settings
            {
                Address = address,
                HostName = (string)proxy["HostName"],
                TradingPort = (int)json["ServerWebSocketPort"],
                HubPort = (int)json["HubWebSocketPort"],
                ProxyListUrl = new Uri((string)json["ProxyListUrl"]),
                MaintenanceUrl = new Uri((string)json["MaintenanceUrl"]),
                ReportUrl = new Uri((string)json["CBraltarUrl"]),
                TroubleshootingUrl = new Uri((string)json["CBraltarTroubleshootingUrl"]),
                PlantId = (string)json["PlantId"],
                ApplicationId = (string)json["ApplicationId"],
                BrokerName = (string)json["ImmutableSimplifiedBrokerName"]
            };
            foreach (var uri in new[] { settings.ProxyListUrl, settings.MaintenanceUrl, settings.ReportUrl, settings.TroubleshootingUrl })
            {
                if (!IPAddress.IsLoopback(address) || !IsLoopback(uri.Host))
                {
                    throw new InvalidDataException($"{path}: the stand-in serves loopback addresses only ({address}, {uri})");
                }
            }
            return settings;
        }

        private static bool IsLoopback(string host) =>
            host == "localhost" || (IPAddress.TryParse(host, out var ip) && IPAddress.IsLoopback(ip));
    }
}
