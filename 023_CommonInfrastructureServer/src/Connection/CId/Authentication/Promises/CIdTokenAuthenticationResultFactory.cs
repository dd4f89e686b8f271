using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Infrastructure.Server.Connection.CId.Translators;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.Promises
{
    /// <summary>
    /// Builds a token-authentication result from a server auth response. It translates the response
    /// profile into the domain profile through the injected translator, and carries over the
    /// response's reconnect token and auth token.
    /// </summary>
    public class CIdTokenAuthenticationResultFactory : ICIdTokenAuthenticationResultFactory
    {
        private readonly ICIdProfileTranslator _userProfileTranslator;

        public CIdTokenAuthenticationResultFactory(ICIdProfileTranslator userProfileTranslator)
        {
            _userProfileTranslator = userProfileTranslator;
        }

        public CIdTokenAuthenticationResult Create(string originalAuthToken, IProtoCHAuthPellaroRes response)
        {
            var userProfile = _userProfileTranslator.ToDomain(response.Profile);
            var reconnectToken = response.ReconnectToken;
            // The auth token in the result is read from the response object.
            return new CIdTokenAuthenticationResult(userProfile, reconnectToken, response.AuthToken);
        }
    }
}
