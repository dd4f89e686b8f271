/*
 * Error for a cancelled request, with an empty message.
 */
using Common.Domain.Connection;

namespace Mobile.Domain.CId.ThirdPartyAuthentication
{
    public class RequestCanceledError : Error
    {
        public RequestCanceledError(): base(string.Empty)
        {
        }
    }
}
