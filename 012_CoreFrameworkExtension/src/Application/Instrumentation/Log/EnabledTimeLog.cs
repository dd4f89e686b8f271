/*
 * Measures the time from construction to Dispose and logs it at Info as the name followed by whole
 * milliseconds.
 */
using System;
using System.Diagnostics;

namespace Core.Framework.Extension.Application.Instrumentation.Log
{
	public class EnabledTimeLog : IDisposable
	{
		/// <summary>
		/// Taken from LoggerFactory when this type is first used, so a later strategy change does
		/// not replace it.
		/// </summary>
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(TimeLog));

		private readonly string _name;
		private readonly Stopwatch _stopwatch;

		public EnabledTimeLog(string name)
		{
			_name = name;
			_stopwatch = new Stopwatch();
			_stopwatch.Start();
		}

		public void Dispose()
		{
			_stopwatch.Stop();
			// The checked cast throws OverflowException beyond int.MaxValue milliseconds, about
			// 24.8 days.
			_logger.Info($"{_name} {checked((int)_stopwatch.ElapsedMilliseconds)}ms");
		}
	}
}
