/*
 * Collects execution statistics from a dispatcher's Scheduled, Started and Finished events and
 * logs them every five seconds on an active-state main-thread timer. The handlers bump interval
 * and lifetime counters and record each action's elapsed milliseconds. OnTimer swaps the interval
 * counters and the timing list for fresh ones. It then logs the counts, the min, max and average
 * time, and whether finishes have caught up with schedules. Dispose detaches the handlers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Common.Domain.Timers;
using Core.Framework.Extension.Application.Instrumentation;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Implementation.Threading.Timers;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Threading;

namespace Mobile.Infrastructure.Threading.Monitoring
{
	public class ThreadDispatcherEventsLogCounter : IDisposable
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ThreadDispatcherEventsLogCounter");
		private const int InitialCapacity = 200;
		private readonly TimeSpan _intervalOfStatistics = 5.Seconds();
		private readonly string _nameForLogging;
		private readonly Stopwatch _stopwatch = new Stopwatch();
		private readonly IThreadDispatcherEvents _threadDispatcherEvents;
		/// <summary>
		/// Replaced rather than cleared on each tick, so a tick works on its own snapshot while new
		/// timings go to the fresh list.
		/// </summary>
		private List<long> _tasksExecutionTimeList = new List<long>(InitialCapacity);
		private int _finishedCounter;
		private int _scheduledCounter;
		private int _startedCounter;
		/// <summary>
		/// Lifetime totals that are never reset. All done is true once finishes have caught up with
		/// schedules, for example 40 finished of 40 scheduled.
		/// </summary>
		private int _totalFinishedCounter;
		private int _totalScheduledCounter;

		public ThreadDispatcherEventsLogCounter(IActiveStateMainThreadTimerFactory timerFactory, IThreadDispatcherEvents threadDispatcherEvents)
		{
			_threadDispatcherEvents = threadDispatcherEvents;
			_nameForLogging = _threadDispatcherEvents.GetType().Name;
			_threadDispatcherEvents.Scheduled += OnScheduled;
			_threadDispatcherEvents.Started += OnStarted;
			_threadDispatcherEvents.Finished += OnFinished;
			timerFactory.CreateActiveStateMainThreadTimer(OnTimer, _intervalOfStatistics, true, ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks);
		}

		private void OnTimer()
		{
			// Exchange reads and zeroes each counter atomically, so increments that arrive during
			// logging count toward the next interval.
			var scheduledCounter = Interlocked.Exchange(ref _scheduledCounter, 0);
			var startedCounter = Interlocked.Exchange(ref _startedCounter, 0);
			var finishedCounter = Interlocked.Exchange(ref _finishedCounter, 0);
			long max;
			long min;
			double avg;
			CalculateTimeStatistics(out max, out min, out avg);

			_logger.Info(
				$"{_nameForLogging} statistics. " + $"Scheduled: {scheduledCounter}, " + $"Started: {startedCounter}, " + $"Finished: {finishedCounter}, " +
				$"Min: {min}, Max: {max}, Avg: {avg}, All done: {_totalFinishedCounter >= _totalScheduledCounter}");
		}

		/// <summary>
		/// The empty check matters because Max, Min and Average throw on an empty list, so an idle
		/// interval reports 0 for all three. For example, timings of 3, 7 and 5 ms give max 7, min
		/// 3 and avg 5.
		/// </summary>
		private void CalculateTimeStatistics(out long max, out long min, out double avg)
		{
			var newList = new List<long>(InitialCapacity);
			var tasksList = Interlocked.Exchange(ref _tasksExecutionTimeList, newList);
			max = tasksList.Count > 0 ? tasksList.Max() : 0;
			min = tasksList.Count > 0 ? tasksList.Min() : 0;
			avg = tasksList.Count > 0 ? tasksList.Average() : 0;
		}

		private void OnFinished(DispatcherPriority dispatcherPriority)
		{
			Interlocked.Increment(ref _finishedCounter);
			Interlocked.Increment(ref _totalFinishedCounter);

			// One stopwatch serves every action: Started restarts it and Finished reads it. A
			// timing is therefore right only when actions run one at a time, as they do on a
			// single dispatcher thread.
			_stopwatch.Stop();
			_tasksExecutionTimeList.Add(_stopwatch.ElapsedMilliseconds);
		}

		private void OnStarted(DispatcherPriority dispatcherPriority, Action action)
		{
			Interlocked.Increment(ref _startedCounter);
			_stopwatch.Restart();
		}

		private void OnScheduled(DispatcherPriority dispatcherPriority)
		{
			Interlocked.Increment(ref _scheduledCounter);
			Interlocked.Increment(ref _totalScheduledCounter);
		}

		public void Dispose()
		{
			_threadDispatcherEvents.Scheduled -= OnScheduled;
			_threadDispatcherEvents.Started -= OnStarted;
			_threadDispatcherEvents.Finished -= OnFinished;
		}
	}
}
