using Common.Domain.Connection;

namespace Common.Domain.CId.Authentication
{
    /// <summary>
    ///     Represents a failed CId authentication.
    /// </summary>
    public class CIdAuthenticationFailedError : Error
    {
        ///<param name="errorCode">Error code.</param>
        ///<param name="description">
        ///     Error description.
        ///</param>
        public CIdAuthenticationFailedError(string errorCode, string description) : base(errorCode, description)
        {
        }
    }
}
