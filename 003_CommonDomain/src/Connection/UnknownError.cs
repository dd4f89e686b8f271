/*
 * Error whose code and description are both "Unknown".
 */
namespace Common.Domain.Connection
{
    public class UnknownError : Error
    {
        public UnknownError()
            : base("Unknown")
        {
        }
    }
}
