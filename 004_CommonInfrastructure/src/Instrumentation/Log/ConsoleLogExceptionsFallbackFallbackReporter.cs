/*
 * Tells the log service which exceptions raised while it processes log events must propagate, and
 * writes every other such exception to the console.
 */
using System;
using System.Threading;

namespace Common.Infrastructure.Instrumentation.Log
{
    public class ConsoleLogExceptionsFallbackFallbackReporter : ILogExceptionsFallbackReporter
    {
        /// <summary>
        /// Returns true only for stack overflow, thread abort and out-of-memory exceptions. The log
        /// service rethrows these instead of reporting them.
        /// </summary>
        public bool MustBeRethrownImmediately(Exception exception)
        {
            switch (exception)
            {
                case StackOverflowException _:
                case ThreadAbortException _:
                case OutOfMemoryException _:
                    return true;
                default:
                    return false;
            }
        }

        public void Report(Exception exception)
        {
            Console.WriteLine("Exception while processing log events: " + exception);
        }
    }
}
