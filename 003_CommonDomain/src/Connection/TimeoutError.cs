/*
 * Error whose code and description are both "Timeout".
 */
namespace Common.Domain.Connection
{
    public class TimeoutError : Error
    {
        public TimeoutError()
            : base("Timeout")
        {
        }
    }
}
