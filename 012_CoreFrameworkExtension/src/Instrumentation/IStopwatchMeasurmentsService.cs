/*
 * Starts a timed measurement that reports to the given logger, with a title and parameters, and
 * returns a disposable.
 */
using System;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Core.Framework.Extension.Instrumentation
{
	public interface IStopwatchMeasurmentsService
	{
		IDisposable Measure(ILogger logger, string title, params object[] parameters);
	}
}
