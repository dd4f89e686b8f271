using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Infrastructure.Server.Connection.CId.Translators;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.Promises.Strategies
{
    /// <summary>
    /// Turns the server reply to a sign-up request into a result holding the reconnect token and
    /// the translated profile. On failure it wraps the error.
    /// </summary>
    public class CIdSignUpPromiseStrategy : ICIdAuthenticationPromiseStrategy<CIdSignUpResult>
    {
        private readonly ICIdProfileTranslator _userProfileTranslator;
        public CIdSignUpPromiseStrategy(ICIdProfileTranslator translator)
        {
            _userProfileTranslator = translator;
        }

        public CIdSignUpResult CreateSuccessfulResult(object response)
        {
            // A response of any other type throws InvalidCastException here.
            var createPellaroRes = (ProtoCHCreatePellaroRes) response;
            var userProfile = createPellaroRes.Profile;
            // If the profile arrives without an auth token, the response's top-level token is
            // copied into it. For example, an empty Profile.AuthToken with response AuthToken
            // "abc" is translated as "abc". This changes the response's profile object in place
            // before translation.
            if (string.IsNullOrEmpty(userProfile.AuthToken))
            {
                userProfile.AuthToken = createPellaroRes.AuthToken;
            }
            var profileDomain = _userProfileTranslator.ToDomain(userProfile);
            var reconnectToken = createPellaroRes.ReconnectToken;
            return new CIdSignUpResult(reconnectToken, profileDomain);
        }

        public CIdSignUpResult CreateFailedResult(Error error)
        {
            return new CIdSignUpResult(error);
        }
    }
}
