using System;

namespace Common.Connection.Exceptions
{
    /// <summary>
    /// The base of the failures of a connection through a proxy, which the trading connection does
    /// not answer by trying the next endpoint.
    /// </summary>
    public abstract class ProxyConnectionFailedExceptionBase : Exception
    {
        protected ProxyConnectionFailedExceptionBase(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
