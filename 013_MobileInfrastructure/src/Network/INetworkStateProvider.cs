/*
 * Exposes the current network state and a change event, and is disposable.
 */
using System;

namespace Mobile.Infrastructure.Network
{
	public interface INetworkStateProvider: IDisposable
	{
		NetworkState NetworkState { get; }

		event Action Changed;
	}
}
