/*
 * Raises an event with connectivity change arguments when connectivity is invalidated.
 */
using System;
using Xamarin.Essentials;

namespace Mobile.Infrastructure.Network
{
	public interface IConnectivityInvalidatedEventSource
	{
		event Action<ConnectivityChangedEventArgs> Invalidated;
	}
}
