/*
 * Console logger that writes each entry as one line of the form DummyLogger|severity|name|message.
 * Every public method ends in the virtual two-argument WriteLine, either directly, through a
 * formatting step, or through WriteLineException, which splits an exception into several lines.
 * Both Trace overloads write nothing, while TraceException still prints.
 */
using System;

namespace Core.Framework.Extension.Application.Instrumentation.Log
{
	public class DummyLogger : ILogger
	{
		private const string DebugSeverity = "Debug";
		private const string WarnSeverity = "Warn";
		private const string InfoSeverity = "Info";
		private const string ErrorSeverity = "Error";
		private const string TraceSeverity = "Trace";

		private readonly string _name;

		public DummyLogger(string name)
		{
			_name = name;
		}

		public void Debug(string message)
		{
			WriteLine(DebugSeverity, message);
		}

		public void Debug(Exception exception)
		{
			WriteLineException(DebugSeverity, exception);
		}

		/// <summary>
		/// Trace output is dropped here; TraceException is the only trace path that prints.
		/// </summary>
		public void Trace(string message)
		{
		}

		public void Info(string message)
		{
			WriteLine(InfoSeverity, message);
		}

		public void Warn(string message)
		{
			WriteLine(WarnSeverity, message);
		}

		public void Warn(string format, params object[] args)
		{
			WriteLine(WarnSeverity, format, args);
		}

		public void Trace(string format, params object[] args)
		{
		}

		public void Info(string format, params object[] args)
		{
			WriteLine(InfoSeverity, format, args);
		}

		public void Error(string format, object[] args)
		{
			WriteLine(ErrorSeverity, format, args);
		}

		public void Error(string shortErrorDescriptionWithoutDynamicInfo)
		{
			WriteLine(ErrorSeverity, shortErrorDescriptionWithoutDynamicInfo);
		}

		public void InfoException(Exception exception, string message)
		{
			WriteLineException(InfoSeverity, exception, message);
		}

		public void Warn(Exception exception, string message)
		{
			WriteLineException(WarnSeverity, exception, message);
		}

		public void Error(Exception exception)
		{
			// Passing the exception's own message prints that text twice: once as the message line
			// and again as the exception line.
			Error(exception, exception.Message);
		}

		public void Error(Exception exception, string message)
		{
			WriteLineException(ErrorSeverity, exception, message);
		}

		public void Info(Exception exception)
		{
			WriteLineException(InfoSeverity, exception);
		}

		public void Warn(Exception exception)
		{
			WriteLineException(WarnSeverity, exception);
		}

		public void TraceException(Exception exception, string message)
		{
			WriteLineException(TraceSeverity, exception, message);
		}

		/// <summary>
		/// Single output point: an override here redirects every entry, because all other methods
		/// end up calling it.
		/// </summary>
		protected virtual void WriteLine(string severity, string message)
		{
			Console.WriteLine(GetOutputMessage(severity, message));
		}

		protected string GetOutputMessage(string severity, string message)
		{
			// Example: severity Info, name Cache and message ok give "DummyLogger|Info|Cache|ok".
			return $"{nameof(DummyLogger)}|{severity}|{_name}|{message}";
		}

		private void WriteLine(string severity, string message, object[] args)
		{
			try
			{
				// If the format does not match the arguments, for instance "{1}" with one
				// argument, the raw format string is written unchanged.
				message = string.Format(message, args);
			}
			catch (FormatException)
			{
				// ignored
			}

			WriteLine(severity, message);
		}

		private void WriteLineException(string severity, Exception exception, string message = null)
		{
			// With a message an entry takes three lines (message, exception message, stack trace);
			// without one it takes two. An exception that was never thrown has a null stack trace,
			// so its last line ends after the final bar.
			if (message != null)
			{
				WriteLine(severity, message);
			}

			WriteLine(severity, exception.Message);
			WriteLine(severity, exception.StackTrace);
		}
	}
}
