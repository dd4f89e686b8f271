using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.Promises.Strategies
{
    /// <summary>
    /// Holds the token that was sent in the request and passes it, together with the server reply,
    /// to the result factory. On failure it wraps the error.
    /// </summary>
    public class CIdAuthenticationWithTokenPromiseStrategy : ICIdAuthenticationPromiseStrategy<CIdTokenAuthenticationResult>
    {
        private readonly string _authToken;
        private readonly ICIdTokenAuthenticationResultFactory _resultFactory;

        public CIdAuthenticationWithTokenPromiseStrategy(ICIdTokenAuthenticationResultFactory resultFactory, string authToken)
        {
            _resultFactory = resultFactory;
            _authToken = authToken;
        }

        public CIdTokenAuthenticationResult CreateSuccessfulResult(object response)
        {
            // The response must implement IProtoCHAuthPellaroRes, or the cast throws.
            var authPellaroRes = (IProtoCHAuthPellaroRes) response;
            return _resultFactory.Create(_authToken, authPellaroRes);
        }

        public CIdTokenAuthenticationResult CreateFailedResult(Error error)
        {
            return new CIdTokenAuthenticationResult(error);
        }
    }
}
