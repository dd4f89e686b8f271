/*
 * Records nested performance measures and exposes the root ones with their total time. Work is
 * timed either as a disposable scope or by wrapping an action, a one-argument action or a
 * function. Each form takes an optional name, level and kind, which default to Info and
 * Unspecified.
 */
using System;
using System.Collections.Generic;

namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
	public interface IPerformanceMeasurer
	{
		double TotalMeasuredTimeInSeconds { get; }
		IReadOnlyList<IPerformanceMeasure> GetRootMeasures();
		void Start();
		IDisposable Measure(string name, PerformanceEventLevel level = PerformanceEventLevel.Info, PerformanceEventKind kind = PerformanceEventKind.Unspecified);
		void Measure(Action action, string name = null, PerformanceEventLevel level = PerformanceEventLevel.Info, PerformanceEventKind kind = PerformanceEventKind.Unspecified);
		void Measure<T>(Action<T> action, T parameter, string name = null, PerformanceEventLevel level = PerformanceEventLevel.Info, PerformanceEventKind kind = PerformanceEventKind.Unspecified);
		/// <summary>
		/// Returns the function's result, so a measured call can stand inside an expression.
		/// </summary>
		T Measure<T>(Func<T> func, string name = null, PerformanceEventLevel level = PerformanceEventLevel.Info, PerformanceEventKind kind = PerformanceEventKind.Unspecified);
		void StopWindowShown();
		void StopActivated();
		void StopToCollectMeasuring();
		void RemoveCurrentMeasure(IPerformanceMeasure measure);
		bool StopCurrentWithName(string name);
	}
}
