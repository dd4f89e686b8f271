/*
 * Turns network-state changes into an allowance signal. The constructor subscribes to the
 * provider's Changed event, and every change re-raises AllowanceChanged. IsConnectionAllowed reads
 * the provider's current state on each call instead of caching it. Dispose removes the
 * subscription the provider holds on this object.
 */
using System;
using Common.Infrastructure.Connection.Connections;
using Core.Framework.Extension.Extensions;
using Mobile.Infrastructure.Network;

namespace Mobile.Infrastructure.Connection {

	public abstract class ConnectionAllowanceServiceBase : IConnectionAllowanceService, IDisposable {
		private readonly INetworkStateProvider _networkStateProvider;

		protected ConnectionAllowanceServiceBase(INetworkStateProvider networkStateProvider) {
			_networkStateProvider = networkStateProvider;
			
			// From here on, the provider keeps a reference to this object until Dispose
			// unsubscribes.
			_networkStateProvider.Changed += OnNetworkStateChanged;
		}

		private void OnNetworkStateChanged() {
			RaiseAvailabilityChanged();
		}
		
		/// <summary>
		/// Any state other than Disconnected allows connecting. Subclasses may narrow this and call
		/// RaiseAvailabilityChanged.
		/// </summary>
		public virtual bool IsConnectionAllowed => _networkStateProvider.NetworkState != NetworkState.Disconnected;

		public event Action AllowanceChanged;

		protected void RaiseAvailabilityChanged() {
			AllowanceChanged.Raise();
		}

		public virtual void Dispose() {
			_networkStateProvider.Changed -= OnNetworkStateChanged;
        }

	}

}
