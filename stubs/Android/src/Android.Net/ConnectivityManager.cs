using Android.OS;

namespace Android.Net
{
    /// <summary>The device is connected: one validated Wi-Fi network with internet. A registered callback hears it is available.</summary>
    public sealed class ConnectivityManager : Java.Lang.Object
    {
        private static readonly Network _wifi = new Network(100);
        private readonly List<NetworkCallback> _callbacks = new List<NetworkCallback>();

        public class NetworkCallback : Java.Lang.Object
        {
            public virtual void OnAvailable(Network network)
            {
            }

            public virtual void OnLosing(Network network, int maxMsToLive)
            {
            }

            public virtual void OnLost(Network network)
            {
            }

            public virtual void OnUnavailable()
            {
            }

            public virtual void OnCapabilitiesChanged(Network network, NetworkCapabilities networkCapabilities)
            {
            }

            public virtual void OnLinkPropertiesChanged(Network network, LinkProperties linkProperties)
            {
            }

            public virtual void OnBlockedStatusChanged(Network network, bool blocked)
            {
            }
        }

        public Network ActiveNetwork => _wifi;

        public Network[] GetAllNetworks() => new[] { _wifi };

        public NetworkCapabilities GetNetworkCapabilities(Network network) =>
            network?.NetworkHandle == _wifi.NetworkHandle
                ? new NetworkCapabilities(
                    new[] { NetCapability.Internet, NetCapability.NotMetered, NetCapability.NotRestricted, NetCapability.Trusted, NetCapability.NotVpn, NetCapability.Validated, NetCapability.NotRoaming, NetCapability.Foreground, NetCapability.NotCongested, NetCapability.NotSuspended },
                    new[] { TransportType.Wifi })
                : null;

        public LinkProperties GetLinkProperties(Network network) => network?.NetworkHandle == _wifi.NetworkHandle ? new LinkProperties("wlan0") : null;

        public bool IsActiveNetworkMetered => false;

        /// <summary>
        /// The request is ignored, so every callback hears of the one Wi-Fi network whatever it
        /// asked for, whereas Android reports only matching networks; OnLost is never called, and
        /// with no main looper nothing is posted at all.
        /// </summary>
        public void RegisterNetworkCallback(NetworkRequest request, NetworkCallback networkCallback)
        {
            lock (_callbacks)
            {
                if (_callbacks.Contains(networkCallback))
                {
                    throw new Java.Lang.IllegalArgumentException("NetworkCallback was already registered");
                }

                _callbacks.Add(networkCallback);
            }

            var looper = Looper.MainLooper;
            if (looper != null)
            {
                new Handler(looper).Post(() =>
                {
                    lock (_callbacks)
                    {
                        if (!_callbacks.Contains(networkCallback))
                        {
                            return;
                        }
                    }

                    networkCallback.OnAvailable(_wifi);
                    networkCallback.OnCapabilitiesChanged(_wifi, GetNetworkCapabilities(_wifi));
                    networkCallback.OnLinkPropertiesChanged(_wifi, GetLinkProperties(_wifi));
                    networkCallback.OnBlockedStatusChanged(_wifi, false);
                });
            }
        }

        public void RegisterDefaultNetworkCallback(NetworkCallback networkCallback) => RegisterNetworkCallback(null, networkCallback);

        public void UnregisterNetworkCallback(NetworkCallback networkCallback)
        {
            lock (_callbacks)
            {
                if (!_callbacks.Remove(networkCallback))
                {
                    throw new Java.Lang.IllegalArgumentException("NetworkCallback was not registered");
                }
            }
        }
    }
}
