/*
 * Base class that runs OnTimerTick once after a delay. CreateAndStartTimer disposes any previous
 * timer and starts a fresh one with the configured interval in seconds. The first tick stops it
 * and calls the subclass, so each start yields at most one callback. At most one timer is held at
 * a time, and Dispose releases it.
 */
using System;
using Common.Domain.Timers;
using Core.Framework.Extension.Implementation.Threading.Timers;

namespace Common.Infrastructure.Server.Statistic
{
	public abstract class TimeLimitedServerCommunicatorTimer : IDisposable
	{
		private readonly int _minimumIntervalBetweenReqInSeconds;
		private readonly IActiveStateMainThreadTimerFactory _timerFactory;
		private IActiveStateMainThreadTimer? _mainThreadTimer;

		protected TimeLimitedServerCommunicatorTimer(int minimumIntervalBetweenReqInSeconds,
			IActiveStateMainThreadTimerFactory timerFactory)
		{
			_minimumIntervalBetweenReqInSeconds = minimumIntervalBetweenReqInSeconds;
			_timerFactory = timerFactory;
		}

		protected abstract void OnTimerTick();

		protected void CreateAndStartTimer()
		{
			ReleaseTimerIfNeeded();

			// Created anew each time rather than restarted, so the previous timer's pending tick
			// is discarded.
			var timer = _timerFactory.Create(ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks);
			timer.Interval = TimeSpan.FromSeconds(_minimumIntervalBetweenReqInSeconds);
			timer.Tick += OnTick;
			timer.Start();

			_mainThreadTimer = timer;
		}

		private void OnTick()
		{
			// Stopped before the callback, which turns the periodic timer into a one-shot.
			_mainThreadTimer?.Stop();

			OnTimerTick();
		}

		protected bool IsTimerStarted()
		{
			return _mainThreadTimer != null && _mainThreadTimer.IsStarted;
		}

		private void ReleaseTimerIfNeeded()
		{
			if (_mainThreadTimer == null)
			{
				return;
			}

			// The handler is detached before disposal so a disposed timer cannot call OnTick.
			_mainThreadTimer.Tick -= OnTick;
			_mainThreadTimer.Dispose();
			_mainThreadTimer = null;
		}

		public virtual void Dispose()
		{
			ReleaseTimerIfNeeded();
		}
	}
}
