/*
 * Builds log events stamped on the calling thread. The thread id and name, the milliseconds since
 * start and the local timestamp therefore describe the code that logged, not the background thread
 * that later processes the event.
 */
using System;
using System.Threading;
using Core.Framework.Extension.Application.Instrumentation.Performance;

namespace Common.Infrastructure.Instrumentation.Log
{
    public class LogEventsFactory : ILogEventsFactory
    {
        private const string ThreadNamePlaceholder = "    ";

        public ILogEvent Create(string loggerName, LogLevel logLevel, string messageOrNull, object[] argsOrNull, Exception exceptionOrNull)
        {
            return new LogEvent(
                logLevel,
                messageOrNull,
                argsOrNull,
                Thread.CurrentThread.ManagedThreadId,
                TimeFromStartService.Instance.GetMillisecondsPassedFromStart(),
                loggerName,
                exceptionOrNull,
                DateTime.Now,
                GetThreadNameOrPlaceHolder());
        }

        private static string GetThreadNameOrPlaceHolder()
        {
            // Unnamed threads get four spaces instead of a null name.
            return Thread.CurrentThread.Name ?? ThreadNamePlaceholder;
        }
    }
}
