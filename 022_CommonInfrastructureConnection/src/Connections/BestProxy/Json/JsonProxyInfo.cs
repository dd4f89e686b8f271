using System.Runtime.Serialization;

namespace Common.Infrastructure.Connection.Connections.BestProxy.Json
{
    /// <summary>
    /// latency is the relay-to-server delay in milliseconds; the user-to-relay delay is not part of
    /// the JSON and is measured later.
    /// </summary>
    [DataContract]
    public class JsonProxyInfo
    {
        [DataMember(Name = "friendly_name")]
        public string? FriendlyName { get; set; }

        [DataMember(Name = "latency")]
        public int ProxyToServerLatency { get; set; }

        [DataMember(Name = "hostname")]
        public string? HostName { get; set; }

        [DataMember(Name = "ipaddr")]
        public string? IPAddress { get; set; }

        [DataMember(Name = "envs")]
        public JsonProxyEnvironment[]? ProxyEnvironments { get; set; }
    }
}
