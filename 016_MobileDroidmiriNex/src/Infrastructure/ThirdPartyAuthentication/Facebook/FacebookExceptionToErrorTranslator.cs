/*
 * Maps a Facebook SDK exception to a domain error: a message containing the disconnected-network
 * text becomes OauthConnectionError, and any other message becomes a plain Error.
 */
using Common.Domain.Connection;
using Xamarin.Facebook;

namespace Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Facebook
{
    public static class FacebookExceptionToErrorTranslator
    {
        private const string ConnectionErrorText = "net::ERR_INTERNET_DISCONNECTED";

        public static Error Translate(FacebookException facebookException)
        {
            if (facebookException.Message.Contains(ConnectionErrorText))
            {
                return new OauthConnectionError();
            }

            return new Error(facebookException.Message);
        }
    }
}
