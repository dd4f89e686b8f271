/*
 * Google sign-in error carrying either the Play services text for a status code or a
 * caller-supplied message.
 */
using Android.Gms.Auth.Api.SignIn;
using Common.Domain.Connection;

namespace Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Google
{
    public class GoogleSignInError : Error
    {
        public GoogleSignInError(int statusCode) : base(GoogleSignInStatusCodes.GetStatusCodeString(statusCode))
        {
        }

        public GoogleSignInError(string error) : base(error)
        {
        }
    }
}
