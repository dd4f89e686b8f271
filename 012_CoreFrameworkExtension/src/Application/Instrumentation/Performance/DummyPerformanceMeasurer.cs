/*
 * Implements IPerformanceMeasurer without measuring anything. Delegate overloads still run their
 * delegate and return its result, the scope overload returns a shared disposable, and queries
 * report zero time and no measures.
 */
using System;
using System.Collections.Generic;
using Core.Framework.Extension.Disposables;

namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
	/// <summary>
	/// Measures nothing: the delegates run as they are and no measure is ever kept.
	/// </summary>
	public class DummyPerformanceMeasurer : IPerformanceMeasurer
	{
		/// <summary>
		/// One shared empty array, so GetRootMeasures allocates nothing per call.
		/// </summary>
		private static readonly IPerformanceMeasure[] NoMeasures = new IPerformanceMeasure[0];

		public double TotalMeasuredTimeInSeconds => 0;

		public IReadOnlyList<IPerformanceMeasure> GetRootMeasures()
		{
			return NoMeasures;
		}

		public void Start()
		{
		}

		public IDisposable Measure(string name, PerformanceEventLevel level = PerformanceEventLevel.Info, PerformanceEventKind kind = PerformanceEventKind.Unspecified)
		{
			// Returns the same shared instance every time, so a using block around it allocates
			// nothing.
			return EmptyDisposable.Instance;
		}

		public void Measure(Action action, string name = null, PerformanceEventLevel level = PerformanceEventLevel.Info, PerformanceEventKind kind = PerformanceEventKind.Unspecified)
		{
			// Exceptions thrown by the action pass through unchanged, since nothing wraps the
			// call.
			action();
		}

		public void Measure<T>(Action<T> action, T parameter, string name = null, PerformanceEventLevel level = PerformanceEventLevel.Info, PerformanceEventKind kind = PerformanceEventKind.Unspecified)
		{
			action(parameter);
		}

		public T Measure<T>(Func<T> func, string name = null, PerformanceEventLevel level = PerformanceEventLevel.Info, PerformanceEventKind kind = PerformanceEventKind.Unspecified)
		{
			return func();
		}

		public void StopWindowShown()
		{
		}

		public void StopActivated()
		{
		}

		public void StopToCollectMeasuring()
		{
		}

		public void RemoveCurrentMeasure(IPerformanceMeasure measure)
		{
		}

		public bool StopCurrentWithName(string name)
		{
			// Always false, since no measure is ever running under any name.
			return false;
		}
	}
}
