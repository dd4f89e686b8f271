/*
 * Data contract for the root of the proxy-cloud JSON: the main list under "proxies", an optional
 * list under "fixproxies", and "date", which the parser converts from milliseconds.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Common.Infrastructure.Connection.Connections.BestProxy.Json
{
    [DataContract]
    public class JsonProxyCloudConfiguration
    {
        [DataMember(Name = "proxies")]
        public IEnumerable<JsonProxyInfo>? ProxyList { get; set; }

        [DataMember(Name = "fixproxies")]
        public IEnumerable<JsonProxyInfo>? FixProxyList { get; set; }

        [DataMember(Name = "date")]
        public long Date { get; set; }
    }
}
