using Common.Domain.Connection;

namespace Common.Connection.Connection
{
    /// <summary>
    /// The error of a request to the trading server that failed for want of a connection.
    /// </summary>
    public class ServerConnectionError : ConnectionError
    {
        public ServerConnectionError()
            : base("ServerConnectionError")
        {
        }
    }
}
