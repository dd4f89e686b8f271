/*
 * Carries the result of a credentials authentication. On success it holds the profile, the
 * reconnect token, the auth token and the one-time auth token. On failure only the error goes to
 * the base class, and all four properties stay null.
 */
using Common.Domain.CId.Account;
using Common.Domain.Connection;

namespace Common.Domain.CId.Authentication
{
    /// <summary>
    ///     Represents a server result on a credentials authentication.
    /// </summary>
    public class CIdCredentialsAuthenticationResult : CIdAuthenticationResult
    {
        /// <summary>
        /// The arguments are not in property order: authToken comes first, then oneTimeAuthToken.
        /// </summary>
        public CIdCredentialsAuthenticationResult(string authToken,string oneTimeAuthToken, CIdUserProfile profile, string reconnectToken)
        {
            Profile = profile;
            ReconnectToken = reconnectToken;
            AuthToken = authToken;
            OneTimeAuthToken = oneTimeAuthToken;
        }
        public CIdCredentialsAuthenticationResult(Error error) : base(error)
        {
        }


        public CIdUserProfile Profile { get; }

        public string AuthToken { get; }
        public string OneTimeAuthToken { get; }
        public string ReconnectToken { get; }
    }
}
