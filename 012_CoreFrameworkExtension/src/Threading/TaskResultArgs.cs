using System;

namespace Core.Framework.Extension.Threading
{
    /// <summary>
    /// Outcome of a background function: its result, or the exception it ended with.
    /// </summary>
    public class TaskResultArgs<T>
    {
        public TaskResultArgs(T result)
        {
            Result = result;
        }

        public TaskResultArgs(Exception exception)
        {
            Exception = exception;
        }

        /// <summary>
        /// default(T) when the function failed.
        /// </summary>
        public T Result { get; }

        public Exception Exception { get; }

        public bool IsSucceeded => Exception == null;
    }
}
