/*
 * Promise result holding a success flag, a token and an Error exactly as the creator supplies
 * them; nothing here checks that they agree.
 */
using Common.Domain.Connection;
using Common.Domain.Promises;

namespace Mobile.Domain.CId.ThirdPartyAuthentication
{
    public class RequestExternalTokenResult : PromiseResult
    {
        public string Token { get; }
        public Error Error { get; }

        public RequestExternalTokenResult(bool succeed, string token, Error error) : base(succeed)
        {
            Token = token;
            Error = error;
        }
    }
}
