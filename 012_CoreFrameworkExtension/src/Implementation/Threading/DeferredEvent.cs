using System;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Timers;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Core.Framework.Extension.Implementation.Threading
{
	/// <summary>
	/// Raises once, on the main thread, minDelay after the last RaiseIfNeeded. Each further call
	/// while a raise is pending postpones it again, but only until maxScheduledTickCount calls
	/// have been counted; after that the pending raise is no longer postponed.
	/// </summary>
	public class DeferredEvent : IDeferredEvent
	{
		private readonly IPowerConsumingMainThreadTimer _timer;
		private readonly int _maxScheduledTickCount;
		private int _scheduledTickCount;

		public DeferredEvent(IPowerConsumingMainThreadTimerFactory timerFactory, TimeSpan minDelay, int maxScheduledTickCount, TimerPriority timerPriority)
		{
			_maxScheduledTickCount = maxScheduledTickCount;
			_timer = timerFactory.Create(OnTick, minDelay, false, timerPriority);
		}

		public event Action Raised;

		public void RaiseIfNeeded()
		{
			if (_timer.IsStarted && _scheduledTickCount >= _maxScheduledTickCount)
			{
				return;
			}

			_scheduledTickCount++;
			// Stop first so the delay counts from now.
			_timer.Stop();
			_timer.Start();
		}

		private void OnTick()
		{
			_timer.Stop();
			_scheduledTickCount = 0;
			Raised?.Invoke();
		}

		public void Dispose()
		{
			_timer.Tick -= OnTick;
			_timer.Dispose();
		}
	}
}
