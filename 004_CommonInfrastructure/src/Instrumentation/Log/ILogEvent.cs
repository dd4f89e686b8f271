/*
 * One log entry: a message with separate format arguments, the thread, elapsed milliseconds, the
 * logger name, an optional exception, the level and a timestamp.
 */
namespace Common.Infrastructure.Instrumentation.Log
{
    using System;
    using System.Text;

    public interface ILogEvent
    {
        string Message { get; }

        object[] MessageArgs { get; }

        int ThreadId { get; }

        string ThreadName { get; }

        long MillisecondsFromStart { get; }

        string LoggerName { get; }

        Exception Exception { get; }

        LogLevel Level { get; }

        DateTime Timestamp { get; }

        /// <summary>
        /// Writes the formatted text into a StringBuilder supplied by the caller instead of
        /// returning a string.
        /// </summary>
        void AppendFormatted(StringBuilder stringBuilder);
    }
}
