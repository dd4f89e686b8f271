/*
 * Reads access and profiles from ConnectivityManager on every call and never makes the check that
 * Xamarin.Essentials makes first, which throws a PermissionException when ACCESS_NETWORK_STATE is
 * not declared in the manifest.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Xamarin.Essentials' <c>Connectivity</c> as its Android build answers it, from the device's ConnectivityManager:
    /// the access and profiles of its networks, and ConnectivityChanged raised on the main thread when they change.
    /// Only what the parts call.
    /// </summary>
    public static class Connectivity
    {
        private static readonly object _lock = new object();
        private static EventHandler<ConnectivityChangedEventArgs> _changed;
        private static Listener _listener;

        public static NetworkAccess NetworkAccess => Read(out _);

        public static IEnumerable<ConnectionProfile> ConnectionProfiles
        {
            get
            {
                Read(out var profiles);
                return profiles;
            }
        }

        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged
        {
            add
            {
                lock (_lock)
                {
                    _changed += value;
                    if (_listener == null)
                    {
                        _listener = new Listener();
                        Manager.RegisterDefaultNetworkCallback(_listener);
                    }
                }
            }
            remove
            {
                lock (_lock)
                {
                    _changed -= value;
                    if (_changed == null && _listener != null)
                    {
                        Manager.UnregisterNetworkCallback(_listener);
                        _listener = null;
                    }
                }
            }
        }

        private static ConnectivityManager Manager => (ConnectivityManager)Application.Context.GetSystemService(Context.ConnectivityService);

        private static NetworkAccess Read(out List<ConnectionProfile> profiles)
        {
            var access = NetworkAccess.None;
            profiles = new List<ConnectionProfile>();
            foreach (var network in Manager.GetAllNetworks())
            {
                var capabilities = Manager.GetNetworkCapabilities(network);
                if (capabilities == null)
                {
                    continue;
                }

                var networkAccess = !capabilities.HasCapability(NetCapability.Internet) ? NetworkAccess.Local
                    : capabilities.HasCapability(NetCapability.Validated) ? NetworkAccess.Internet
                    : NetworkAccess.ConstrainedInternet;
                if (networkAccess > access)
                {
                    access = networkAccess;
                }

                AddProfile(profiles, capabilities, TransportType.Wifi, ConnectionProfile.WiFi);
                AddProfile(profiles, capabilities, TransportType.Cellular, ConnectionProfile.Cellular);
                AddProfile(profiles, capabilities, TransportType.Ethernet, ConnectionProfile.Ethernet);
                AddProfile(profiles, capabilities, TransportType.Bluetooth, ConnectionProfile.Bluetooth);
            }

            return access;
        }

        private static void AddProfile(List<ConnectionProfile> profiles, NetworkCapabilities capabilities, TransportType transport, ConnectionProfile profile)
        {
            if (capabilities.HasTransport(transport) && !profiles.Contains(profile))
            {
                profiles.Add(profile);
            }
        }

        /// <summary>Hears the device's network changes and raises ConnectivityChanged on the main thread when access or profiles differ from the last seen.</summary>
        private sealed class Listener : ConnectivityManager.NetworkCallback
        {
            private NetworkAccess _access;
            private List<ConnectionProfile> _profiles;

            public Listener()
            {
                _access = Read(out _profiles);
            }

            public override void OnAvailable(Network network) => Check();

            public override void OnLost(Network network) => Check();

            public override void OnCapabilitiesChanged(Network network, NetworkCapabilities networkCapabilities) => Check();

            private void Check()
            {
                var access = Read(out var profiles);
                if (access == _access && profiles.SequenceEqual(_profiles))
                {
                    return;
                }

                _access = access;
                _profiles = profiles;
                var args = new ConnectivityChangedEventArgs(access, profiles);
                new Handler(Looper.MainLooper).Post(() => _changed?.Invoke(null, args));
            }
        }
    }
}
