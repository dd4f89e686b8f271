/*
 * Logger that forwards every call to an inner logger, which SwitchTo builds from a creation
 * strategy under the relay's fixed name. Callers can hold the relay before the real logging setup
 * exists and keep holding it across switches. SwitchTo must run before any logging call, because
 * the inner logger starts out null.
 */
using System;

namespace Core.Framework.Extension.Application.Instrumentation.Log
{
	public class RelayLogger : ILogger
	{
		private readonly string _name;
		/// <summary>
		/// Volatile so that a logger set by SwitchTo on one thread is seen by callers on other
		/// threads.
		/// </summary>
		private volatile ILogger _realLogger;

		public RelayLogger(string name)
		{
			_name = name;
		}

		public void Debug(string message)
		{
			_realLogger.Debug(message);
		}

		public void Debug(Exception exception)
		{
			_realLogger.Debug(exception);
		}

		public void Trace(string message)
		{
			_realLogger.Trace(message);
		}

		public void Trace(string format, params object[] args)
		{
			_realLogger.Trace(format, args);
		}

		public void Info(string format, params object[] args)
		{
			_realLogger.Info(format, args);
		}

		public void InfoException(Exception exception, string message)
		{
			_realLogger.InfoException(exception, message);
		}

		public void Info(Exception exception)
		{
			_realLogger.Info(exception);
		}

		#region ILogger Members

		public void Info(string message)
		{
			_realLogger.Info(message);
		}

		public void Warn(string message)
		{
			_realLogger.Warn(message);
		}

		public void Warn(string format, params object[] args)
		{
			_realLogger.Warn(format, args);
		}

		public void Warn(Exception exception)
		{
			_realLogger.Warn(exception);
		}

		public void Warn(Exception exception, string message)
		{
			_realLogger.Warn(exception, message);
		}

		public void Error(string format, object[] args)
		{
			_realLogger.Error(format, args);
		}

		public void Error(string shortErrorDescriptionWithoutDynamicInfo)
		{
			_realLogger.Error(shortErrorDescriptionWithoutDynamicInfo);
		}

		/// <summary>
		/// Routed through the two-argument Error with the exception's own message, not through the
		/// inner logger's one-argument Error(Exception).
		/// </summary>
		public void Error(Exception exception)
		{
			Error(exception, exception.Message);
		}

		public void Error(Exception exception, string message)
		{
			_realLogger.Error(exception, message);
		}

		public void TraceException(Exception exception, string message)
		{
			_realLogger.TraceException(exception, message);
		}

		#endregion

		public void SwitchTo(ILoggerCreationStrategy loggerCreationStrategy)
		{
			// Each switch builds a fresh inner logger; calls that have already read the old logger
			// finish on it.
			_realLogger = loggerCreationStrategy.GetLoggerWithName(_name);
		}
	}
}
