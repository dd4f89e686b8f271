/*
 * Keeps a three-valued network state computed from the connectivity snapshots that the
 * invalidation source delivers. Changed is raised only when the computed value differs from the
 * stored one. NetworkState holds the enum's default value until the first snapshot arrives.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Xamarin.Essentials;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Mobile.Infrastructure.Network
{
    [Export(InstanceKind.Single, typeof(INetworkStateProvider))]
    public class NetworkStateProvider : INetworkStateProvider
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("NetworkStateProvider");
    
        private readonly IConnectivityInvalidatedEventSource _connectivityInvalidatedEventSource;

        public NetworkStateProvider(IConnectivityInvalidatedEventSource connectivityInvalidatedEventSource)
        {
            _connectivityInvalidatedEventSource = connectivityInvalidatedEventSource;
            _connectivityInvalidatedEventSource.Invalidated += OnConnectivityInvalidated;
        }

        public NetworkState NetworkState { get; private set; }
        
        public event Action Changed;

        private void OnConnectivityInvalidated(ConnectivityChangedEventArgs args)
        {
            var networkState = CalculateNetworkState(args);
            _logger.Info($"Calculated {nameof(NetworkState)}: {networkState}");
            // Repeated snapshots, such as an activation that reports the same connectivity as the
            // last change, stop here, so Changed fires only on real transitions.
            if(networkState == this.NetworkState)
                return;

            this.NetworkState = networkState;
            
            _logger.Info($"Raise {nameof(Changed)}");
            Changed.Raise();
        }
        
        /// <summary>
        /// Any access other than full Internet counts as Disconnected. With Internet, the state is
        /// ConnectedData only if every profile is Cellular, so [Cellular, WiFi] gives
        /// ConnectedWifi. An empty profile list also gives ConnectedData, because All is true when
        /// there are no elements.
        /// </summary>
        private static NetworkState CalculateNetworkState(ConnectivityChangedEventArgs args)
        {
            if(args.NetworkAccess != NetworkAccess.Internet)
                return NetworkState.Disconnected;

            if (args.ConnectionProfiles.All(profile => profile == ConnectionProfile.Cellular))
                return NetworkState.ConnectedData;
            
            return NetworkState.ConnectedWifi;
        }

        public void Dispose()
        {
            _connectivityInvalidatedEventSource.Invalidated -= OnConnectivityInvalidated;
        }
    }
}
