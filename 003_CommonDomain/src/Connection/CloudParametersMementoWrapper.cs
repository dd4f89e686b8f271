/*
 * Single exported accessor around a lazily loaded CloudParametersMemento, taking one lock around
 * most reads and writes of the server and proxy settings. SaveNewConfiguration replaces the stored
 * proxy list while keeping latencies already measured for known hosts. When BPA is chosen, it also
 * points Server and HostName at the first new proxy. SetUser2ProxyLatency updates one stored
 * proxy's latency and raises UserToProxyLatencyChanged. SaveServerConfig overwrites only the
 * fields passed as non-null.
 */
using System;
using Common.Domain.Persistence;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Exceptions;
using System.Linq;
using Common.Domain.Extensions;

namespace Common.Domain.Connection
{
    [Export(InstanceKind.Single, typeof(ICloudParametersMementoWrapper))]
    public class CloudParametersMementoWrapper : ICloudParametersMementoWrapper
    {
        /// <summary>
        /// The memento is created or loaded on the first access through Memento, not at
        /// construction.
        /// </summary>
        private readonly Lazy<CloudParametersMemento> _mementoLazy;
        /// <summary>
        /// Shared by every getter except IsBpaChosen and by all three mutating methods, so a save
        /// is never seen half-applied by those getters.
        /// </summary>
        private readonly object _lockObject = new object();

        public CloudParametersMementoWrapper(
            Lazy<CloudParametersMemento> mementoLazy)
        {
            _mementoLazy = mementoLazy;
        }

        private CloudParametersMemento Memento => _mementoLazy.Value;

        #region ICloudParametersMementoWrapper interface implementation

        public ProxyConfigurationWithFixInfo ProxyConfiguration
        {
            get
            {
                lock (_lockObject)
                {
                    // Converted from the stored memento on every read, so each call reflects the
                    // latest saved configuration.
                    return Memento.ProxyConfiguration.FromMemento();
                }
            }
        }

        public string Server
        {
            get
            {
                lock (_lockObject)
                {
                    return Memento.Server;
                }
            }
        }

        public string HostName
        {
            get
            {
                lock (_lockObject)
                {
                    return Memento.HostName;
                }
            }
        }

        public event Action<string> UserToProxyLatencyChanged;

        public string ProductId
        {
            get
            {
                lock (_lockObject)
                {
                    return Memento.ProductId;
                }
            }
        }

        public string PlantId
        {
            get
            {
                lock (_lockObject)
                {
                    return Memento.PlantId;
                }
            }
        }

        public string ImmutableSimplifiedBrokerName
        {
            get
            {
                lock (_lockObject)
                {
                    return Memento.ImmutableSimplifiedBrokerName;
                }
            }
        }

        public int TradingPort
        {
            get
            {
                lock (_lockObject)
                {
                    return Memento.TradingPort;
                }
            }
        }

        /// <summary>
        /// Reads and writes the memento directly without taking _lockObject, unlike the other
        /// members.
        /// </summary>
        public bool IsBpaChosen
        {
            get => Memento.IsBPAChosen;
            set => Memento.IsBPAChosen = value;
        }

        public void SaveNewConfiguration(ProxyConfigurationWithFixInfo configuration)
        {
            // First proxy of the new list, taken before the lock. For an empty list it is null,
            // and Server and HostName are then left unchanged.
            var previousProxyInfo = configuration.ProxyInfos.FirstOrDefault();

            lock (_lockObject)
            {
                // For each incoming proxy whose HostName matches a stored proxy with a non-null
                // latency, the stored latency replaces the incoming one. Example: stored "a" at 40
                // ms and incoming "a" at 25 ms or null gives "a" saved at 40 ms. An incoming "b"
                // with no stored match keeps its own value.
                foreach (var newProxyInfo in configuration.ProxyInfos)
                {
                    var currentProxyInfo = Memento.ProxyConfiguration.Proxies.FirstOrDefault(info => info.HostName == newProxyInfo.HostName);
                    if (currentProxyInfo != null)
                    {
                        if (currentProxyInfo.UserToProxyLatency != null)
                            newProxyInfo.UserToProxyLatency = currentProxyInfo.UserToProxyLatency;
                    }
                }

                // Replaces the whole stored proxy list after the merge, so stored proxies absent
                // from the new list are dropped along with their latencies.
                Memento.ProxyConfiguration = configuration.ToMemento();

                // Only when BPA is chosen does the first new proxy become the active server: its
                // IP address goes to Server and its host name to HostName.
                if (previousProxyInfo != null && IsBpaChosen)
                {
                    Memento.Server = previousProxyInfo.IPAddress;
                    Memento.HostName = previousProxyInfo.HostName;
                }
            }
        }

        public void SetUser2ProxyLatency(string hostName, TimeSpan? latency)
        {
            // Reading Memento here forces the lazy load before the lock is taken.
            var currentMemento = Memento;

            lock (_lockObject)
            {
                var info = currentMemento.ProxyConfiguration.Proxies.FirstOrDefault(pInfo => pInfo.HostName == hostName);

                // Unknown host names are ignored, and no event is raised for them.
                if (info == null)
                    return;

                info.UserToProxyLatency = latency;

                // Raised while the lock is held, so handlers run on the calling thread inside the
                // lock.
                UserToProxyLatencyChanged.Raise(hostName);
            }
        }

        /// <summary>
        /// Each null argument keeps the stored value, so fields cannot be cleared through this
        /// method. Example: SaveServerConfig(tradingPort: 443) changes only TradingPort and leaves
        /// the server, host, product, broker and plant untouched.
        /// </summary>
        public void SaveServerConfig(string server = null, string hostName = null, int? tradingPort = null,
            string productId = null, string immutableSimplifiedBrokerName = null, string plantId = null)
        {
            var memento = Memento;

            lock (_lockObject)
            {
                memento.Server = server ?? memento.Server;
                memento.HostName = hostName ?? memento.HostName;
                memento.TradingPort = tradingPort ?? memento.TradingPort;

                memento.ProductId = productId ?? memento.ProductId;
                memento.ImmutableSimplifiedBrokerName = immutableSimplifiedBrokerName ?? memento.ImmutableSimplifiedBrokerName;
                memento.PlantId = plantId ?? memento.PlantId;
            }
        }

        #endregion ICloudParametersMementoWrapper interface implementation
    }
}
