/*
 * Creates a log event from a logger name, level, message, arguments and an exception.
 */
namespace Common.Infrastructure.Instrumentation.Log
{
    using System;

    public interface ILogEventsFactory
    {
        ILogEvent Create(string loggerName, LogLevel logLevel, string message, object[] args, Exception exception);
    }
}
