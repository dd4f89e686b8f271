using Common.Domain.Connection;

namespace Common.Domain.CId.Authentication
{
    /// <summary>
    ///     Represents an unknown error in CId authentication.
    /// </summary>
    public class CIdAuthenticationUnknownError : Error
    {
        ///<param name="errorCode">Error code.</param>
        ///<param name="description">
        ///     Error description.
        ///</param>
        public CIdAuthenticationUnknownError(string errorCode, string description) : base(errorCode, description)
        {
        }
    }
}
