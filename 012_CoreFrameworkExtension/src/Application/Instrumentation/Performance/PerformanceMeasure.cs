using System;
using System.Collections.Generic;
using System.Diagnostics;
using Core.Framework.Extension.Disposables;

namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
	/// <summary>
	/// One timed step, started when it is made and finished by Stop (or by disposing
	/// DisposableAccessor). Times are Stopwatch timestamps. An inner measure raises the
	/// LevelWithChildren of this measure and of every parent above it.
	/// </summary>
	public class PerformanceMeasure : IPerformanceMeasure
	{
		private readonly object _syncObject = new object();

		public PerformanceMeasure(string name, PerformanceEventLevel level, PerformanceEventKind kind, IPerformanceMeasure parent)
		{
			Name = name;
			OwnLevel = level;
			LevelWithChildren = level;
			Kind = kind;
			Parent = parent;
			InnerMeasures = new List<PerformanceMeasure>();
			DisposableAccessor = new RelayDisposable(Stop);
			StartTime = Stopwatch.GetTimestamp();
		}

		/// <summary>
		/// The root of this measure's tree: the parent's root, or this measure when it is a root
		/// itself. Null when the top measure is not an IRootPerformanceMeasure.
		/// </summary>
		public IRootPerformanceMeasure RootMeasure => Parent != null ? Parent.RootMeasure : this as IRootPerformanceMeasure;

		public IPerformanceMeasure Parent { get; }

		public string Name { get; }

		public List<PerformanceMeasure> InnerMeasures { get; }

		/// <summary>
		/// A measure still running counts up to now.
		/// </summary>
		public double TotalElapsedSeconds
		{
			get
			{
				var finishTime = IsActive ? Stopwatch.GetTimestamp() : FinishTime;
				return (finishTime - StartTime) / (double)Stopwatch.Frequency;
			}
		}

		public double? TotalTimePercentage { get; set; }

		public long StartTime { get; }

		public long FinishTime { get; private set; }

		public PerformanceEventLevel OwnLevel { get; }

		public PerformanceEventLevel LevelWithChildren { get; set; }

		public PerformanceEventKind Kind { get; }

		public bool IsActive { get; private set; } = true;

		public IDisposable DisposableAccessor { get; }

		public void AddInnerMeasure(PerformanceMeasure measure)
		{
			lock (_syncObject)
			{
				InnerMeasures.Add(measure);
			}

			IPerformanceMeasure current = this;
			while (current != null && current.LevelWithChildren < measure.LevelWithChildren)
			{
				current.LevelWithChildren = measure.LevelWithChildren;
				current = current.Parent;
			}
		}

		/// <summary>
		/// Only the first call counts.
		/// </summary>
		public void Stop()
		{
			lock (_syncObject)
			{
				if (!IsActive)
				{
					return;
				}

				FinishTime = Stopwatch.GetTimestamp();
				IsActive = false;
			}
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
