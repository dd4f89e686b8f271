using Common.Domain.Connection;

namespace Common.Connection
{
    /// <summary>
    /// The error of a request to the CId hub that failed without an error response; TimeoutExpired
    /// tells that it failed because no response came in time.
    /// </summary>
    public class HubConnectionError : ConnectionError
    {
        public HubConnectionError(bool timeoutExpired = false)
            : base("HubConnectionError")
        {
            TimeoutExpired = timeoutExpired;
        }

        public bool TimeoutExpired { get; }
    }
}
