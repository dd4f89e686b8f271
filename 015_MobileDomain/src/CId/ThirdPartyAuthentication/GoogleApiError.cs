/*
 * Error carrying a numeric Google error code, which is also placed in the message text.
 */
using Common.Domain.Connection;

namespace Mobile.Domain.CId.ThirdPartyAuthentication
{
    public class GoogleApiError : Error
    {
        public int GoogleErrorCode { get; }
        
        public GoogleApiError(int googleErrorCode): base($"Google errorCode: {googleErrorCode}")
        {
            GoogleErrorCode = googleErrorCode;
        }
    }
}
