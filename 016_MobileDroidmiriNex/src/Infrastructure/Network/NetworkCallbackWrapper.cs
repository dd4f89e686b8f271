/*
 * Bridges Android's network callback into the app. On Register it subscribes itself with the
 * connectivity manager and seeds the connectivity logger with every current network. After that,
 * it forwards each callback to the logger, translating Android objects into DroidNetworkLinkInfo
 * and DroidNetworkCapabilitiesInfo first. After registration and after most callbacks it raises
 * Invalidated so listeners can re-read network state. A bool flag turns a repeated Register or
 * Unregister into a logged no-op.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Net;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.Infrastructure.Network;

namespace Mobile.Droid.miriNex.Infrastructure.Network
{
    public class NetworkCallbackWrapper : ConnectivityManager.NetworkCallback , INetworkCallback , INetworkCallbackRegistrator
    {
        /// <summary>
        /// The only guard against double registration or unregistering while not registered; it is
        /// read and written without any locking.
        /// </summary>
        private bool _isRegistered;
        private readonly IDroidConnectivityInfoLogger _connectivityInfoLogger;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(NetworkCallbackWrapper));

        /// <inheritdoc />
        public event Action Invalidated;

        public NetworkCallbackWrapper(IDroidConnectivityInfoLogger connectivityInfoLogger)
        {
            _connectivityInfoLogger = connectivityInfoLogger;
        }

        /// <inheritdoc />
        public void Register(ConnectivityManager connectivityManager)
        {
            if (_isRegistered)
            {
                _logger.Info("Network callback is already registered. Skip registration");
                return;
            }
            _logger.Info("Register");
            _isRegistered = true;
            // The request is built without adding any capabilities or transports.
            NetworkRequest.Builder builder = new NetworkRequest.Builder();
            connectivityManager.RegisterNetworkCallback(
                builder.Build().NotNull(),
                this);
            // The networks are enumerated after registering, and Reset then replaces whatever map
            // the logger held, including entries from callbacks that arrived in between.
            Android.Net.Network[] allNetworks = connectivityManager.GetAllNetworks();
            List<DroidNetworkInfo> networkInfos = new List<DroidNetworkInfo>(allNetworks.Length);
            foreach (Android.Net.Network network in allNetworks)
            {
                NetworkCapabilities networkCapabilities = connectivityManager.GetNetworkCapabilities(network);
                LinkProperties linkProperties = connectivityManager.GetLinkProperties(network);
                // Capabilities or link properties can come back null for a network; the entry is
                // still added, with the missing part left null.
                DroidNetworkCapabilitiesInfo capabilitiesInfo = networkCapabilities != null ? Translate(networkCapabilities) : null;
                DroidNetworkLinkInfo linkInfo = linkProperties != null ? Translate(linkProperties) : null;
                DroidNetworkInfo networkInfo = new DroidNetworkInfo(network.NetworkHandle , linkInfo , capabilitiesInfo);
                networkInfos.Add(networkInfo);
            }
            _connectivityInfoLogger.Reset(networkInfos);
            RaiseInvalidated();
        }

        /// <inheritdoc />
        public void Unregister(ConnectivityManager connectivityManager)
        {
            if (!_isRegistered)
            {
                _logger.Info("Network callback is not registered. Skip unregister");
                return;
            }
            _logger.Info("Unregister");
            _isRegistered = false;
            // The cast selects the NetworkCallback overload of UnregisterNetworkCallback.
            connectivityManager.UnregisterNetworkCallback((ConnectivityManager.NetworkCallback)this);
        }

        private static DroidNetworkLinkInfo Translate(LinkProperties linkProperties)
            => new DroidNetworkLinkInfo(linkProperties.InterfaceName);

        /// <inheritdoc />
        public override void OnAvailable(Android.Net.Network network)
        {
            _connectivityInfoLogger.OnAvailable(network.NetworkHandle);
            RaiseInvalidated();
            // Each override updates the logger and raises Invalidated before calling the base
            // implementation.
            base.OnAvailable(network);
        }

        /// <inheritdoc />
        public override void OnLosing(Android.Net.Network network, int maxMsToLive)
        {
            _connectivityInfoLogger.OnLosing(network.NetworkHandle , maxMsToLive);
            RaiseInvalidated();
            base.OnLosing(network , maxMsToLive);
        }

        /// <inheritdoc />
        public override void OnLost(Android.Net.Network network)
        {
            _connectivityInfoLogger.OnLost(network.NetworkHandle);
            RaiseInvalidated();
            base.OnLost(network);
        }

        /// <inheritdoc />
        public override void OnUnavailable()
        {
            _connectivityInfoLogger.OnUnavailable();
            RaiseInvalidated();
            base.OnUnavailable();
        }

        /// <inheritdoc />
        public override void OnCapabilitiesChanged(Android.Net.Network network, NetworkCapabilities networkCapabilities)
        {
            _connectivityInfoLogger.OnCapabilitiesChanged(network.NetworkHandle, Translate(networkCapabilities));
            RaiseInvalidated();
            base.OnCapabilitiesChanged(network , networkCapabilities);
        }

        /// <inheritdoc />
        public override void OnLinkPropertiesChanged(Android.Net.Network network, LinkProperties linkProperties)
        {
            _connectivityInfoLogger.OnLinkPropertiesChanged(network.NetworkHandle , Translate(linkProperties));
            // Link-property changes are logged but, unlike the other callbacks, do not raise
            // Invalidated.
            base.OnLinkPropertiesChanged(network , linkProperties);
        }

        private static DroidNetworkCapabilitiesInfo Translate(NetworkCapabilities networkCapabilities)
        {
            NetCapability[] allCapabilities = (NetCapability[])Enum.GetValues(typeof(NetCapability));
            TransportType[] allTransports = (TransportType[])Enum.GetValues(typeof(TransportType));
            // Every enum value is probed with HasCapability or HasTransport, so the arrays hold
            // exactly those values that report true.
            NetCapability[] activeCapabilities = allCapabilities.Where(networkCapabilities.HasCapability).ToArray();
            TransportType[] activeTransports = allTransports.Where(networkCapabilities.HasTransport).ToArray();
            int? signalStrength;
            // SignalStrength is read only on Android Q (API 29) and later; older versions get
            // null.
            if ((int)Android.OS.Build.VERSION.SdkInt >= (int)Android.OS.BuildVersionCodes.Q)
                signalStrength = new int?(networkCapabilities.SignalStrength);
            else
                signalStrength = new int?();
            int linkDownstreamBandwidthKbps = networkCapabilities.LinkDownstreamBandwidthKbps;
            int upstreamBandwidthKbps = networkCapabilities.LinkUpstreamBandwidthKbps;
            return new DroidNetworkCapabilitiesInfo(linkDownstreamBandwidthKbps , upstreamBandwidthKbps , signalStrength ,
                (IReadOnlyCollection<NetCapability>)activeCapabilities , (IReadOnlyCollection<TransportType>)activeTransports);
        }

        /// <inheritdoc />
        public override void OnBlockedStatusChanged(Android.Net.Network network, bool blocked)
        {
            _connectivityInfoLogger.OnBlockedStatusChanged(network.NetworkHandle , blocked);
            RaiseInvalidated();
            base.OnBlockedStatusChanged(network , blocked);
        }

        private void RaiseInvalidated() => Invalidated.Raise();
    }
}
