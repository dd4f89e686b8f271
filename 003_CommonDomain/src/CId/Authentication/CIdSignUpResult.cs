/*
 * Holds the result of a sign-up. The error constructor passes the error to the base and leaves
 * ReconnectToken and Profile null, while the success constructor sets both.
 */
using Common.Domain.CId.Account;
using Common.Domain.Connection;

namespace Common.Domain.CId.Authentication
{
    /// <summary>
    ///     Represents a server result on successful sign up.
    /// </summary>
    public class CIdSignUpResult : CIdAuthenticationResult
    {
        public CIdSignUpResult(Error error) : base(error)
        {
        }
        /// <summary>
        /// Takes the reconnect token before the profile, the reverse of
        /// CIdTokenAuthenticationResult.
        /// </summary>
        public CIdSignUpResult(string reconnectToken, CIdUserProfile profile)
        {
            ReconnectToken = reconnectToken;
            Profile = profile;
        }

        public string ReconnectToken { get; }
        public CIdUserProfile Profile { get; }
    }
}
