using Common.Domain.CId.Account;
using Common.Domain.Connection;

namespace Common.Domain.CId.Authentication
{
    /// <summary>
    ///     Represents a server result on an external token authentication.
    /// </summary>
    public class CIdExternalTokenAuthenticationResult : CIdAuthenticationResult
    {
        ///<param name="profile">
        ///     Profile of user.
        ///</param>
        public CIdExternalTokenAuthenticationResult(CIdUserProfile profile, bool isNewlyCreated)
        {
            // IsNewlyCreated tells callers that the server has just created this user.
            Profile = profile;
            IsNewlyCreated = isNewlyCreated;
        }

        ///<param name="error">
        ///     The error.
        ///</param>
        public CIdExternalTokenAuthenticationResult(Error error) : base(error)
        {
        }

        /// <summary>
        ///     Returns if this user was created on the server.
        /// </summary>
        public bool IsNewlyCreated { get; }

        /// <summary>
        ///     User profile data.
        /// </summary>
        public CIdUserProfile Profile { get; }
    }
}
