/*
 * Error type for connection failures, whose code also serves as its description.
 */
namespace Common.Domain.Connection
{
    public class ConnectionError : Error
    {
        public ConnectionError(string errorCode)
            : base(errorCode)
        {
        }
    }
}
