/*
 * Receives Android connectivity events for logging. Reset takes every known network at once. Every
 * method except Reset and OnUnavailable takes a network handle together with that callback's data:
 * link or capabilities info, a blocked flag, or the milliseconds a losing network has left.
 */
using System.Collections.Generic;

namespace Mobile.Droid.miriNex.Infrastructure.Network
{
	public interface IDroidConnectivityInfoLogger
	{
		void Reset(IReadOnlyCollection<DroidNetworkInfo> allNetworks);

		void OnAvailable(long networkHandle);

		void OnLosing(long networkHandle, int maxMsToLive);

		void OnLost(long networkHandle);

		void OnUnavailable();

		void OnLinkPropertiesChanged(long networkHandle, DroidNetworkLinkInfo linkInfo);

		void OnCapabilitiesChanged(long networkHandle, DroidNetworkCapabilitiesInfo capabilitiesInfo);

		void OnBlockedStatusChanged(long networkHandle, bool blocked);
	}
}
