/*
 * Holds only the token, while the SDK's LoginResult also lists the recently granted and denied
 * permissions.
 */
namespace Xamarin.Facebook.Login
{
    public sealed class LoginResult : Java.Lang.Object
    {
        internal LoginResult(AccessToken accessToken)
        {
            AccessToken = accessToken;
        }

        public AccessToken AccessToken { get; }
    }
}
