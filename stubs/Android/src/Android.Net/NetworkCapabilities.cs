namespace Android.Net
{
    public sealed class NetworkCapabilities : Java.Lang.Object
    {
        private readonly HashSet<NetCapability> _capabilities;
        private readonly HashSet<TransportType> _transports;

        internal NetworkCapabilities(IEnumerable<NetCapability> capabilities, IEnumerable<TransportType> transports)
        {
            _capabilities = new HashSet<NetCapability>(capabilities);
            _transports = new HashSet<TransportType>(transports);
        }

        /// <summary>
        /// These speeds are fixed at 100,000 kbps down and 50,000 up for every network, whereas
        /// Android reports estimates for the link.
        /// </summary>
        public int LinkDownstreamBandwidthKbps { get; internal set; } = 100_000;

        public int LinkUpstreamBandwidthKbps { get; internal set; } = 50_000;

        public int SignalStrength { get; internal set; } = int.MinValue;

        public bool HasCapability(NetCapability capability) => _capabilities.Contains(capability);

        public bool HasTransport(TransportType transportType) => _transports.Contains(transportType);

        public override string ToString() => $"[ Transports: {string.Join("|", _transports)} Capabilities: {string.Join("&", _capabilities)} ]";
    }
}
