/*
 * Google Play Services connection result codes as named integers, listed alphabetically rather
 * than by number. The Description attribute names their reference page. Each value is explicit, so
 * casting a raw status code gives the matching name; for example, 7 becomes NetworkError.
 */
using System.ComponentModel;

namespace Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Google
{
	[Description("https://developers.google.com/android/reference/com/google/android/gms/common/ConnectionResult")]
	public enum ConnectionResults
	{
		ApiUnavailable = 16,
		Canceled = 13,
		DeveloperError = 10,
		InternalError = 8,
		Interrupted = 15,
		InvalidAccount = 5,
		LicenseCheckFailed = 11,
		NetworkError = 7,
		ResolutionRequired = 6,
		RestrictedProfile = 20,
		ServiceDisabled = 3,
		ServiceInvalid = 9,
		ServiceMissing = 1,
		ServiceMissingPermission = 19,
		ServiceUpdating = 18,
		ServiceVersionUpdateRequired = 2,
		SignInFailed = 17,
		SignInRequired = 4,
		Timeout = 14
	}
}
