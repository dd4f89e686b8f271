/*
 * Xamarin.Essentials permission for GET_ACCOUNTS, marked as runtime; GoogleTokenReceiver checks it
 * before fetching tokens on pre-M devices.
 */
using Xamarin.Essentials;

namespace Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Google
{
    public class GetAccountsAndroidPermission : Permissions.BasePlatformPermission
    {
        public override (string androidPermission, bool isRuntime)[] RequiredPermissions =>
            new[]
            {
                (global::Android.Manifest.Permission.GetAccounts, true)
            };
    }
}
