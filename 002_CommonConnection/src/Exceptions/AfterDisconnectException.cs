using System;

namespace Common.Connection.Exceptions
{
    /// <summary>
    /// Wraps an exception of a read or write that ended because a disconnect had begun; it tells
    /// nothing about the health of the connection.
    /// </summary>
    public class AfterDisconnectException : Exception
    {
        public AfterDisconnectException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
