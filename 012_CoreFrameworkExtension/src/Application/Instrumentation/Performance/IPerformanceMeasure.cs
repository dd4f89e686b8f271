/*
 * Describes one node in a tree of timed measures: it links to its parent and root and holds its
 * child measures, start and finish times, level and kind. Alongside it is an enum naming the kind
 * of work a measure covers.
 */
using System;
using System.Collections.Generic;

namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
	public interface IPerformanceMeasure
	{
		IRootPerformanceMeasure RootMeasure { get; }

		IPerformanceMeasure Parent { get; }

		string Name { get; }

		List<PerformanceMeasure> InnerMeasures { get; }

		double TotalElapsedSeconds { get; }

		double? TotalTimePercentage { get; set; }

		long StartTime { get; }

		long FinishTime { get; }

		PerformanceEventLevel OwnLevel { get; }

		PerformanceEventLevel LevelWithChildren { get; set; }

		PerformanceEventKind Kind { get; }

		void AddInnerMeasure(PerformanceMeasure measure);

		void Stop();

		bool IsActive { get; }

		IDisposable DisposableAccessor { get; }
	}

	public enum PerformanceEventKind
	{
		Unspecified = 0,
		Root = 1,
		UI = 2,
		Bootstrap = 3,
		DIContainer = 4,
		Initialization = 5,
		Object = 6,
		Creation = 7,
		Delegate = 8
	}
}
