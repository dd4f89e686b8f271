/*
 * Times an operation run synchronously through Log and reports it when it runs long. A threading
 * timer armed for the maximum waiting time reports a hang if it fires before the action returns,
 * and afterwards the elapsed time is compared with the report threshold. Both reports are skipped
 * when the app is not in the foreground or within ten minutes of a critical memory-trim event. A
 * hang is also skipped when the app went to the background after the operation began, which the
 * Deactivated subscription records.
 */
using System;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Time;
using Mobile.Droid.ViewModels.Instrumentation;
using Mobile.Infrastructure.Application.States;
using Common.Domain.Time;
using Mobile.Droid.Infrastructure.Application;

namespace Mobile.Droid.Infrastructure.Instrumentation
{
	public class LongOperationLogger : ILongOperationLogger, IDisposable
	{
		private static readonly TimeSpan _trimMemoryEventThreshold = 10.Minutes();

		private readonly IErrorReporter _errorReporter;
		private readonly IForegroundApplicationState _foregroundApplicationState;
		private readonly ILocalTimeService _localTimeService;
		private readonly ITrimMemoryStatusService _trimMemoryStatusService;

		private readonly IStopwatchFactory _stopwatchFactory;
		private readonly ITimerFactory _timerFactory;

		private DateTime _lastTimeAppWasInBackground = DateTime.MinValue;

		public LongOperationLogger(
			ITimerFactory timerFactory,
			IErrorReporter errorReporter,
			IStopwatchFactory stopwatchFactory,
			IForegroundApplicationState foregroundApplicationState,
			ILocalTimeService localTimeService,
			ITrimMemoryStatusService trimMemoryStatusService)
		{
			_timerFactory = timerFactory;
			_errorReporter = errorReporter;
			_stopwatchFactory = stopwatchFactory;
			_foregroundApplicationState = foregroundApplicationState;
			_localTimeService = localTimeService;
			_trimMemoryStatusService = trimMemoryStatusService;

			_foregroundApplicationState.Deactivated += OnEnterBackground;
		}

		public void Log(string operationName, Action action, TimeSpan thresholdForReport, TimeSpan maxWaitingTime)
		{
			var stopwatch = _stopwatchFactory.Create();
			stopwatch.Start();
			_errorReporter.Info($"{operationName} started");
			// checked makes a wait longer than int.MaxValue milliseconds, about 24.8 days, throw
			// OverflowException instead of wrapping.
			var maxWaitingTimeInMs = checked((int) maxWaitingTime.TotalMilliseconds);
			
			// Declared first so the callback lambda can capture the timer and stop it; the using
			// block disposes the timer once the action returns.
			IThreadingTimer timer = null;
			timer = _timerFactory.CreateThreadingTimer(() => OnTimeout(timer, operationName, stopwatch), maxWaitingTimeInMs);
			using (timer)
			{
				action.Invoke();
			}
			var elapsed = stopwatch.Elapsed;
			_errorReporter.Info($"{operationName} done in {elapsed.TotalMilliseconds} ms");

			if (_foregroundApplicationState.IsActive 
				&& elapsed >= thresholdForReport 
				&& !HadRecentCriticalTrimMemoryEvent)
			{
				_errorReporter.Error("Very long operation detected");
			}
		}

		private void OnEnterBackground()
		{
			_lastTimeAppWasInBackground = _localTimeService.LocalUtcNow;
		}

		private void OnTimeout(IThreadingTimer threadingTimer, string operationName, IStopwatch stopwatch)
		{
			threadingTimer?.Stop();

			if (HadRecentCriticalTrimMemoryEvent)
			{
				return;
			}

			// Compares the operation's start time with the last background entry. If the app went
			// to the background at 5 s and the timeout fires at 10 s with 8 s elapsed, the start
			// is 2 s, earlier than 5 s, so nothing is reported.
			if (_foregroundApplicationState.IsActive && _localTimeService.LocalUtcNow - stopwatch.Elapsed >= _lastTimeAppWasInBackground)
			{
				LogError(operationName, stopwatch);
			}
		}
		
		private bool HadRecentCriticalTrimMemoryEvent
		{
			get
			{
				var lastEventDateTimeLoaded = _trimMemoryStatusService.TryGetLastTimeOfCriticalEvent();
				if (lastEventDateTimeLoaded.HasValue)
				{
					var lastEventDateTime = lastEventDateTimeLoaded.GetValueOrDefault();
					// True while now is before the event time plus ten minutes; for example, an
					// event nine minutes ago still suppresses reports.
					return (_localTimeService.LocalUtcNow < lastEventDateTime + _trimMemoryEventThreshold);
				}

				return false;
			}
		}

		private void LogError(string operationName, IStopwatch stopwatch)
		{
			var elapsedMs = stopwatch.Elapsed.TotalMilliseconds;
			_errorReporter.Info($"{operationName} is hanged for {elapsedMs} ms");
			_errorReporter.Error("Hanged operation detected");
		}

		public void Dispose()
		{
			_foregroundApplicationState.Deactivated -= OnEnterBackground;
		}
	}
}
