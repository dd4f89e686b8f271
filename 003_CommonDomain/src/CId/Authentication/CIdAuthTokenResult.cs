/*
 * Wraps the result of an auth token request: the string constructor passes true to PromiseResult
 * and sets AuthToken, and the error constructor passes false and sets Error.
 */
using Common.Domain.Promises;

namespace Common.Domain.CId.Authentication
{
    public class CIdAuthTokenResult : PromiseResult
    {
        public CIdAuthTokenResult(string authToken) : base(true)
        {
            AuthToken = authToken;
        }

        public CIdAuthTokenResult(CIdAuthTokenRequestError error) : base(false)
        {
            Error = error;
        }

        public string AuthToken { get; }

        public CIdAuthTokenRequestError Error { get; }
    }
}
