/*
 * Builds a CIdTokenAuthenticationResult from a token-authentication response by translating the
 * proto profile into a domain profile and keeping the auth token that was passed in. The second
 * constructor argument is always null for this flavor.
 */
using Common.Domain.CId.Authentication;
using Common.Infrastructure.Server.Connection.CId.Authentication.Promises;
using Common.Infrastructure.Server.Connection.CId.Translators;
using Core.Connection.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.CId.ELRONEX
{
    public class ElronexTokenAuthenticationResultFactory : ICIdTokenAuthenticationResultFactory
    {
        private readonly ICIdProfileTranslator _cIdProfileTranslator;

        public ElronexTokenAuthenticationResultFactory(ICIdProfileTranslator cIdProfileTranslator)
        {
            _cIdProfileTranslator = cIdProfileTranslator;
        }

        public CIdTokenAuthenticationResult Create(string originalAuthToken, IProtoCHAuthPellaroRes response)
        {
            var protoProfile = response.Profile;
            // The result keeps the caller's token; no token is read from the response.
            return new CIdTokenAuthenticationResult(_cIdProfileTranslator.ToDomain(protoProfile), null, originalAuthToken);
        }
    }
}
