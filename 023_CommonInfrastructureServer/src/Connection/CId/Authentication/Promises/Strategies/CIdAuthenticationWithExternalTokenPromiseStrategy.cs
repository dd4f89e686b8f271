using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Infrastructure.Server.Connection.CId.Translators;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.Promises.Strategies
{
    /// <summary>
    /// Turns the server reply to a third-party token sign-in into a result. Only the translated
    /// profile and the NewlyCreated flag are kept. On failure it wraps the error.
    /// </summary>
    public class CIdAuthenticationWithExternalTokenPromiseStrategy : ICIdAuthenticationPromiseStrategy<CIdExternalTokenAuthenticationResult>
    {
        private readonly ICIdProfileTranslator _userProfileTranslator;

        public CIdAuthenticationWithExternalTokenPromiseStrategy(ICIdProfileTranslator translator)
        {
            _userProfileTranslator = translator;
        }

        /// <summary>
        /// The response must be a ProtoCHSocialAuthPellaroRes. NewlyCreated tells the caller whether
        /// this sign-in also created the account.
        /// </summary>
        public CIdExternalTokenAuthenticationResult CreateSuccessfulResult(object response)
        {
            // A response of any other type throws InvalidCastException here.
            var socialAuthPellaroRes = (ProtoCHSocialAuthPellaroRes) response;
            // The profile is translated through the injected translator before it is put in the
            // result.
            var profileDomain = _userProfileTranslator.ToDomain(socialAuthPellaroRes.Profile);
            var newlyCreated = socialAuthPellaroRes.NewlyCreated;
            return new CIdExternalTokenAuthenticationResult(profileDomain, newlyCreated);
        }

        public CIdExternalTokenAuthenticationResult CreateFailedResult(Error error)
        {
            return new CIdExternalTokenAuthenticationResult(error);
        }
    }
}
