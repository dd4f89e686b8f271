using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Core.Framework.Extension.Disposables;

namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
	/// <summary>
	/// Keeps a tree of measures per thread: a measure started while another runs on the same
	/// thread becomes its inner measure, otherwise a new root. Nothing is measured before Start or
	/// after StopToCollectMeasuring.
	/// </summary>
	public class PerformanceMeasurer : IPerformanceMeasurer
	{
		private readonly object _syncObject = new object();
		private readonly List<IPerformanceMeasure> _rootMeasures = new List<IPerformanceMeasure>();
		private readonly ThreadLocal<Stack<PerformanceMeasure>> _currentMeasures = new ThreadLocal<Stack<PerformanceMeasure>>(() => new Stack<PerformanceMeasure>());
		private long? _startTime;
		private long? _stopTime;
		private bool _isCollecting;

		/// <summary>
		/// From Start to StopToCollectMeasuring, or to now while measuring goes on.
		/// </summary>
		public double TotalMeasuredTimeInSeconds
		{
			get
			{
				lock (_syncObject)
				{
					if (_startTime == null)
					{
						return 0;
					}

					var finishTime = _stopTime ?? Stopwatch.GetTimestamp();
					return (finishTime - _startTime.Value) / (double)Stopwatch.Frequency;
				}
			}
		}

		public IReadOnlyList<IPerformanceMeasure> GetRootMeasures()
		{
			lock (_syncObject)
			{
				return _rootMeasures.ToArray();
			}
		}

		public void Start()
		{
			lock (_syncObject)
			{
				_startTime = Stopwatch.GetTimestamp();
				_stopTime = null;
				_isCollecting = true;
			}
		}

		public IDisposable Measure(string name, PerformanceEventLevel level = PerformanceEventLevel.Info, PerformanceEventKind kind = PerformanceEventKind.Unspecified)
		{
			var measure = MeasureInternal(name, level, kind);
			return measure == null ? EmptyDisposable.Instance : new RelayDisposable(() => Stop(measure));
		}

		public void Measure(Action action, string name = null, PerformanceEventLevel level = PerformanceEventLevel.Info, PerformanceEventKind kind = PerformanceEventKind.Unspecified)
		{
			using (Measure(name ?? action.Method.Name, level, kind))
			{
				action();
			}
		}

		public void Measure<T>(Action<T> action, T parameter, string name = null, PerformanceEventLevel level = PerformanceEventLevel.Info, PerformanceEventKind kind = PerformanceEventKind.Unspecified)
		{
			using (Measure(name ?? action.Method.Name, level, kind))
			{
				action(parameter);
			}
		}

		public T Measure<T>(Func<T> func, string name = null, PerformanceEventLevel level = PerformanceEventLevel.Info, PerformanceEventKind kind = PerformanceEventKind.Unspecified)
		{
			using (Measure(name ?? func.Method.Name, level, kind))
			{
				return func();
			}
		}

		/// <summary>
		/// Starts a measure and makes it the current one of this thread; null while not measuring.
		/// </summary>
		public IPerformanceMeasure MeasureInternal(string name, PerformanceEventLevel level, PerformanceEventKind kind)
		{
			lock (_syncObject)
			{
				if (!_isCollecting)
				{
					return null;
				}
			}

			var stack = _currentMeasures.Value;
			var parent = stack.Count > 0 ? stack.Peek() : null;
			PerformanceMeasure measure;
			if (parent == null)
			{
				measure = new RootPerformanceMeasure(name, level, kind);
				lock (_syncObject)
				{
					_rootMeasures.Add(measure);
				}
			}
			else
			{
				measure = new PerformanceMeasure(name, level, kind, parent);
				parent.AddInnerMeasure(measure);
			}

			stack.Push(measure);
			return measure;
		}

		/// <summary>
		/// Stops the current measure of this thread; false when there is none.
		/// </summary>
		public bool StopCurrent()
		{
			var stack = _currentMeasures.Value;
			if (stack.Count == 0)
			{
				return false;
			}

			stack.Pop().Stop();
			return true;
		}

		public void StopWindowShown()
		{
			AddMilestone("WindowShown");
		}

		public void StopActivated()
		{
			AddMilestone("Activated");
		}

		public void StopToCollectMeasuring()
		{
			lock (_syncObject)
			{
				_isCollecting = false;
				_stopTime = Stopwatch.GetTimestamp();
			}
		}

		public void RemoveCurrentMeasure(IPerformanceMeasure measure)
		{
			var stack = _currentMeasures.Value;
			if (stack.Count > 0 && stack.Peek() == measure)
			{
				stack.Pop();
			}
		}

		/// <summary>
		/// Stops the innermost measure of this thread with that name and every measure started
		/// inside it; false when none has that name.
		/// </summary>
		public bool StopCurrentWithName(string name)
		{
			var stack = _currentMeasures.Value;
			if (stack.All(measure => measure.Name != name))
			{
				return false;
			}

			PerformanceMeasure stopped;
			do
			{
				stopped = stack.Pop();
				stopped.Stop();
			}
			while (stopped.Name != name);

			return true;
		}

		private void Stop(IPerformanceMeasure measure)
		{
			measure.Stop();
			RemoveCurrentMeasure(measure);
		}

		/// <summary>
		/// A zero-length root measure, named after the milestone, that marks when it was reached.
		/// </summary>
		private void AddMilestone(string name)
		{
			lock (_syncObject)
			{
				if (!_isCollecting)
				{
					return;
				}
			}

			var measure = new RootPerformanceMeasure(name, PerformanceEventLevel.Important, PerformanceEventKind.Root);
			measure.Stop();
			lock (_syncObject)
			{
				_rootMeasures.Add(measure);
			}
		}
	}
}
