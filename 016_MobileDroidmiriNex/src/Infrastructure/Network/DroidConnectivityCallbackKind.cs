/*
 * Enumerates the connectivity callback kinds, one for each network callback, plus Reset.
 */
namespace Mobile.Droid.miriNex.Infrastructure.Network
{
	public enum DroidConnectivityCallbackKind
	{
		OnAvailable = 0,
		OnBlockedStatusChanged = 1,
		OnCapabilitiesChanged = 2,
		OnLinkPropertiesChanged = 3,
		OnLosing = 4,
		OnLost = 5,
		OnUnavailable = 6,
		Reset = 7
	}
}
