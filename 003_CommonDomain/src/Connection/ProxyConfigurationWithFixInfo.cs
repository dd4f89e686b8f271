/*
 * Groups the proxy list, an optional fix-proxy list and the time the configuration was generated.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Domain.Connection
{
    public class ProxyConfigurationWithFixInfo
    {
        public ProxyConfigurationWithFixInfo(
            DateTime? generationTime,
            IEnumerable<ProxyInfo> proxyInfos,
            IEnumerable<ProxyInfo> fixProxyInfos)
        {
            // A missing generation time becomes DateTime.MinValue.
            GenerationTime = generationTime ?? DateTime.MinValue;
            // proxyInfos is required, since Enumerable.ToArray throws ArgumentNullException on
            // null, while a null fixProxyInfos stays null.
            ProxyInfos = proxyInfos.ToArray();
            FixProxyInfos = fixProxyInfos?.ToArray();
        }

        public ProxyInfo[] ProxyInfos { get; set; }
        public ProxyInfo[] FixProxyInfos { get; set; }
        public DateTime GenerationTime { get; }
    }
}
