/*
 * Allows connections only while the application is active and the base conditions, which use the
 * network state provider, also hold. Activation and deactivation both raise the
 * availability-changed notification so listeners re-read IsConnectionAllowed. Dispose removes both
 * subscriptions before the base disposal.
 */
using Common.Infrastructure.Application;
using Mobile.Infrastructure.Connection;
using Mobile.Infrastructure.Network;

namespace Mobile.Droid.Infrastructure.Connection
{
	public class DroidConnectionAllowanceService : ConnectionAllowanceServiceBase
	{
		private readonly IActiveApplicationState _activeApplicationState;

		public DroidConnectionAllowanceService(IActiveApplicationState activeApplicationState, INetworkStateProvider networkStateProvider) : base(networkStateProvider)
		{
			_activeApplicationState = activeApplicationState;
			_activeApplicationState.Activated += RaiseAvailabilityChanged;
			_activeApplicationState.Deactivated += RaiseAvailabilityChanged;
		}

		public override bool IsConnectionAllowed => _activeApplicationState.IsActive && base.IsConnectionAllowed;

		public override void Dispose()
		{
			_activeApplicationState.Activated -= RaiseAvailabilityChanged;
			_activeApplicationState.Deactivated -= RaiseAvailabilityChanged;
			base.Dispose();
		}
	}
}
