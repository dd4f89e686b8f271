/*
 * Holds the result of a token authentication: the profile, a reconnect token and an auth token on
 * success. When built from an error, all three stay null.
 */
using Common.Domain.CId.Account;
using Common.Domain.Connection;

namespace Common.Domain.CId.Authentication
{
    /// <summary>
    ///     Represents a server result on successful token authentication.
    /// </summary>
    public class CIdTokenAuthenticationResult : CIdAuthenticationResult
    {
        /// <summary>
        /// Unlike CIdCredentialsAuthenticationResult, this result has no one-time auth token.
        /// </summary>
        public CIdTokenAuthenticationResult(CIdUserProfile profile, string reconnectToken, string authToken)
        {
            Profile = profile;
            ReconnectToken = reconnectToken;
            AuthToken = authToken;
        }
        public CIdTokenAuthenticationResult(Error error) : base(error)
        {
        }

        public CIdUserProfile Profile { get; }
        public string ReconnectToken { get; }
        public string AuthToken { get; }
    }
}
