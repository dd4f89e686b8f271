/*
 * Holds one immutable log record captured at the call site. It writes the message text into a
 * string builder, formatted with its arguments when there are any.
 */
using System;
using System.Text;

namespace Common.Infrastructure.Instrumentation.Log
{
    public class LogEvent : ILogEvent
    {
        public LogEvent(
            LogLevel level,
            string message,
            object[] messageArgs,
            int threadId,
            long millisecondsFromStart,
            string loggerName,
            Exception exception,
            DateTime timestamp,
            string threadName)
        {
            Message = message;
            MessageArgs = messageArgs;
            ThreadId = threadId;
            MillisecondsFromStart = millisecondsFromStart;
            LoggerName = loggerName;
            Exception = exception;
            Timestamp = timestamp;
            ThreadName = threadName;
            Level = level;
        }

        public string Message { get; }
        public object[] MessageArgs { get; }
        public int ThreadId { get; }
        public string ThreadName { get; }
        public long MillisecondsFromStart { get; }
        public string LoggerName { get; }
        public Exception Exception { get; }
        public LogLevel Level { get; }
        public DateTime Timestamp { get; }

        public void AppendFormatted(StringBuilder stringBuilder)
        {
            // A null or empty message writes nothing, even when arguments or an exception are set.
            // Exception-only events therefore add no text here.
            if (string.IsNullOrEmpty(Message))
            {
                return;
            }

            // Without arguments the message is copied verbatim, so braces such as "{x}" are not
            // treated as placeholders.
            if (MessageArgs == null)
            {
                stringBuilder.Append(Message);
            }
            else
            {
                // Uses composite formatting: "Took {0} ms" with [42] yields "Took 42 ms". A
                // placeholder index beyond the arguments throws FormatException.
                stringBuilder.AppendFormat(Message, MessageArgs);
            }
        }
    }
}
