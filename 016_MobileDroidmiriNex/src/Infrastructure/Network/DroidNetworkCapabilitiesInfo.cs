/*
 * Immutable snapshot of one network's capabilities: downstream and upstream bandwidth in kbps, an
 * optional signal strength, and the lists of active capabilities and transports.
 */
using System.Collections.Generic;
using Android.Net;

namespace Mobile.Droid.miriNex.Infrastructure.Network
{
    public class DroidNetworkCapabilitiesInfo
    {
        public DroidNetworkCapabilitiesInfo(
            int linkDownstreamBandwidthKbps,
            int linkUpstreamBandwidthKbps,
            int? signalStrength,
            IReadOnlyCollection<NetCapability> capabilities,
            IReadOnlyCollection<TransportType> activeTransports)
        {
            LinkDownstreamBandwidthKbps = linkDownstreamBandwidthKbps;
            LinkUpstreamBandwidthKbps = linkUpstreamBandwidthKbps;
            SignalStrength = signalStrength;
            Capabilities = capabilities;
            ActiveTransports = activeTransports;
        }

        public int LinkDownstreamBandwidthKbps { get; }

        public int LinkUpstreamBandwidthKbps { get; }

        /// <summary>
        /// Null when it was not read; NetworkCallbackWrapper reads it only on Android Q and later.
        /// </summary>
        public int? SignalStrength { get; }

        /// <summary>
        /// When built by NetworkCallbackWrapper, this holds only the capabilities the network
        /// reported as present, not every enum value.
        /// </summary>
        public IReadOnlyCollection<NetCapability> Capabilities { get; }

        public IReadOnlyCollection<TransportType> ActiveTransports { get; }
    }
}
