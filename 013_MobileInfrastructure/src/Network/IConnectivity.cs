/*
 * Wraps Xamarin.Essentials connectivity. It exposes the current network access, the active
 * connection profiles and a change event named for the UI thread.
 */
using System;
using System.Collections.Generic;
using Xamarin.Essentials;

namespace Mobile.Infrastructure.Network
{
	public interface IConnectivity
	{
		event EventHandler<ConnectivityChangedEventArgs> ConnectivityChangedInUIThread;

		NetworkAccess NetworkAccess { get; }

		IEnumerable<ConnectionProfile> ConnectionProfiles { get; }
	}
}
