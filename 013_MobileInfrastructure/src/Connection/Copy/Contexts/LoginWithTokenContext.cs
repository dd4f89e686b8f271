using Common.Domain.CId.Account;
using Common.Domain.CId.Authentication;
using Common.Domain.Promises;

namespace Mobile.Infrastructure.Connection.Copy.Contexts
{
    /// <summary>
    /// One login attempt: the tokens it was started with, the promise its caller waits on, and the
    /// profile once the server has accepted the token.
    /// </summary>
    public class LoginWithTokenContext : ILoginWithTokenContext
    {
        public LoginWithTokenContext(string authToken, string reconnectToken)
        {
            AuthToken = authToken;
            ReconnectToken = reconnectToken;
        }

        public string AuthToken { get; }

        public string ReconnectToken { get; }

        public CIdUserProfile Profile { get; set; }

        public Promise<CIdTokenAuthenticationResult> LoginPromise { get; } = new Promise<CIdTokenAuthenticationResult>();
    }
}
