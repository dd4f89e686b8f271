/*
 * Stored form of a proxy configuration: its generation time and two server proxy arrays, with
 * Proxies starting empty and FixProxies starting null.
 */
using System;

namespace Common.Domain.Persistence
{
    public class ProxyConfigurationMemento
    {
        public ProxyConfigurationMemento()
        {
            // An empty array rather than null, so code can loop over Proxies even when none were
            // stored.
            Proxies = new ServerProxyInfoMemento[0];
        }

        public DateTime GenerationTime { get; set; }
        public ServerProxyInfoMemento[] Proxies { get; set; }
        /// <summary>
        /// Null when no FIX proxies were stored.
        /// </summary>
        public ServerProxyInfoMemento[] FixProxies { get; set; }
    }
}
