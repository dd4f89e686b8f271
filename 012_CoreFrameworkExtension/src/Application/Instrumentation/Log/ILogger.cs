/*
 * Logging contract with Debug, Trace, Info, Warn and Error levels. Each level takes plain text, a
 * format with arguments, or an exception with or without a message.
 */
using System;

namespace Core.Framework.Extension.Application.Instrumentation.Log
{
	public interface ILogger
	{
		void Debug(string message);
		void Debug(Exception exception);

		void Trace(string message);
		void Trace(string format, params object[] args);

		void Info(string format, params object[] args);
		void InfoException(Exception exception, string message);
		void Info(Exception exception);
		void Info(string message);

		void Warn(string message);
		void Warn(string format, params object[] args);
		void Warn(Exception exception);
		void Warn(Exception exception, string message);

		/// <summary>
		/// Obsolete so that error text stays free of dynamic values; note that args here is a plain
		/// array, not params.
		/// </summary>
		[Obsolete("Do not use dynamic info in message")]
		void Error(string messageFormat, object[] args);

		void Error(string shortErrorDescriptionWithoutDynamicInfo);
		void Error(Exception exception);
		void Error(Exception exception, string message);

		void TraceException(Exception exception, string message);
	}
}
