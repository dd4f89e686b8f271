/*
 * Turns per-level logging calls into log events tagged with this logger's name and hands each one
 * to the shared log service. Each public method only picks a level and chooses which of message,
 * format arguments and exception to pass. The factory handles creation and timestamps, and the
 * service handles filtering. Events below the service level are discarded after they have been
 * created.
 */
using System;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Infrastructure.Instrumentation.Log
{
    public class Logger : ILogger
    {
        private readonly string _name;
        private readonly ILogService _logService;
        private readonly ILogEventsFactory _logEventsFactory;

        public Logger(string name, ILogService logService, ILogEventsFactory logEventsFactory)
        {
            _name = name;
            _logService = logService;
            _logEventsFactory = logEventsFactory;
        }

        /// <summary>
        /// Parts left unset stay null: a null message renders no text, and null arguments mean the
        /// message is copied verbatim.
        /// </summary>
        private void Log(LogLevel logLevel, string message = null, object[] args = null, Exception exception = null)
        {
            _logService.AddEvent(_logEventsFactory.Create(_name, logLevel, message, args, exception));
        }

        public void Debug(string message)
        {
            Log(LogLevel.Debug, message);
        }
        
        public void Debug(Exception exception)
        {
            Log(LogLevel.Debug, exception: exception);
        }

        public void Trace(string message)
        {
            Log(LogLevel.Trace, message);
        }

        /// <summary>
        /// A call with only a string binds to the one-parameter overload, so this overload is
        /// reached with arguments and formats the text whenever args is non-null.
        /// </summary>
        public void Trace(string format, params object[] args)
        {
            Log(LogLevel.Trace, format, args);
        }

        public void TraceException(Exception exception, string message)
        {
            Log(LogLevel.Trace, message, exception: exception);
        }

        public void Info(string message)
        {
            Log(LogLevel.Info, message);
        }
        
        public void Info(string format, params object[] args)
        {
            Log(LogLevel.Info, format, args);
        }

        public void Info(Exception exception)
        {
            Log(LogLevel.Info, exception: exception);
        }

        /// <summary>
        /// Passes null arguments explicitly, which has the same effect as the named-argument form
        /// used by the other exception overloads.
        /// </summary>
        public void InfoException(Exception exception, string message)
        {
            Log(LogLevel.Info, message, null, exception);
        }
        
        /// <summary>
        /// Despite the parameter name, text passed here is never formatted, so braces stay literal.
        /// </summary>
        public void Warn(string format)
        {
            Log(LogLevel.Warn, format);
        }

        public void Warn(string format, params object[] args)
        {
            Log(LogLevel.Warn, format, args);
        }

        public void Warn(Exception exception)
        {
            Log(LogLevel.Warn, exception: exception);
        }

        public void Warn(Exception exception, string message)
        {
            Log(LogLevel.Warn, message: message, exception: exception);
        }

        /// <summary>
        /// An Error-level call can run a critical report on the calling thread inside AddEvent,
        /// after the pending queue has been drained up to this event.
        /// </summary>
        public void Error(string message)
        {
            Log(LogLevel.Error, message);
        }

        public void Error(string format, params object[] args)
        {
            Log(LogLevel.Error, format, args);
        }

        public void Error(Exception exception, string message)
        {
            Log(LogLevel.Error, message, null, exception);
        }

        public void Error(Exception exception)
        {
            Log(LogLevel.Error, exception: exception);
        }
    }
}
