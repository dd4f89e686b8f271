/*
 * Adapts the static Xamarin.Essentials Connectivity API to the injectable IConnectivity,
 * registered as a single container instance. Each platform change is re-raised unchanged through
 * ConnectivityChangedInUIThread, and both properties read the platform values live on every
 * access.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Xamarin.Essentials;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Mobile.Infrastructure.Network
{
    [Export(InstanceKind.Single, typeof(IConnectivity))]
    public sealed class ConnectivityWrapper : IConnectivity
    {
        public ConnectivityWrapper()
        {
            Xamarin.Essentials.Connectivity.ConnectivityChanged += OnConnectivityChanged;
        }

        public event EventHandler<ConnectivityChangedEventArgs> ConnectivityChangedInUIThread;

        public NetworkAccess NetworkAccess => Xamarin.Essentials.Connectivity.NetworkAccess;
        public IEnumerable<ConnectionProfile> ConnectionProfiles => Xamarin.Essentials.Connectivity.ConnectionProfiles;

        private void OnConnectivityChanged(object sender, ConnectivityChangedEventArgs args)
        {
            ConnectivityChangedInUIThread.Raise(sender, args);
        }

        public void Dispose()
        {
            // The static event keeps a reference to this instance until this handler is detached.
            Xamarin.Essentials.Connectivity.ConnectivityChanged -= OnConnectivityChanged;
        }
    }
}
