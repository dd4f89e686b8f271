using System;

namespace Mobile.CrossDomain.Threading
{
    /// <summary>
    /// An exception thrown by a message handler that an invoking strategy caught.
    /// </summary>
    public class ExceptionEventArgs : EventArgs
    {
        public ExceptionEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }
}
