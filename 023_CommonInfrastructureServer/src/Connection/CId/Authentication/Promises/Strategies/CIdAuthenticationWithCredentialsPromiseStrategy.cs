/*
 * Turns the server reply to a login/password request into a credentials result for the promise. On
 * success it translates the profile and passes on the auth token, the one-time token, the domain
 * profile and the reconnect token. On failure it wraps the error.
 */
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Infrastructure.Server.Connection.CId.Translators;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.Promises.Strategies
{
    public class CIdAuthenticationWithCredentialsPromiseStrategy : ICIdAuthenticationPromiseStrategy<CIdCredentialsAuthenticationResult>
    {
        private readonly ICIdProfileTranslator _userProfileTranslator;

        public CIdAuthenticationWithCredentialsPromiseStrategy(ICIdProfileTranslator translator)
        {
            _userProfileTranslator = translator;
        }

        /// <summary>
        /// The response must implement IProtoCHAuthPellaroRes, or the cast throws. Both the auth token
        /// and the one-time token are passed on.
        /// </summary>
        public CIdCredentialsAuthenticationResult CreateSuccessfulResult(object response)
        {
            var authPellaroRes = (IProtoCHAuthPellaroRes) response;
            var userProfile = authPellaroRes.Profile;
            // The profile comes from the cast response and is translated to the domain model
            // through the injected translator.
            var profileDomain = _userProfileTranslator.ToDomain(userProfile);
            // The argument order is auth token, one-time token, profile, reconnect token, and it
            // must match the result constructor.
            return new CIdCredentialsAuthenticationResult(
                authPellaroRes.AuthToken,
                authPellaroRes.OneTimeAuthToken,
                profileDomain,
                authPellaroRes.ReconnectToken);
        }

        public CIdCredentialsAuthenticationResult CreateFailedResult(Error error)
        {
            return new CIdCredentialsAuthenticationResult(error);
        }
    }
}
