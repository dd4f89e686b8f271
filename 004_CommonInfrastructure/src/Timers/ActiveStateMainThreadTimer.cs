/*
 * Wraps a power-consuming main-thread timer so it runs only while the application is active.
 * Deactivation stops the inner timer but keeps IsStarted. On reactivation, Tick fires at once if a
 * full interval has passed; otherwise the next inner interval is shortened to the time remaining.
 * Every inner tick restores the full interval, so a shortened interval applies only once.
 */
using System;
using Common.Domain.Timers;
using Common.Domain.Time;
using Common.Infrastructure.Application;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Implementation.Threading.Timers;
using Core.Framework.Extension.Threading.Timers;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Common.Infrastructure.Timers
{
	public class ActiveStateMainThreadTimer : IActiveStateMainThreadTimer, IDisposable
	{
		private readonly IActiveApplicationState _activeApplicationState;
		private readonly ILocalTimeService _localTimeService;
		private readonly IPowerConsumingMainThreadTimer _powerConsumingTimer;
		private TimeSpan _interval;
		/// <summary>
		/// Local UTC time of the last tick or of Start. It is the basis for the remaining-time
		/// calculation on reactivation.
		/// </summary>
		private DateTime _previousTickTime;

		public ActiveStateMainThreadTimer(
			IPowerConsumingMainThreadTimerFactory mainThreadTimerFactory,
			IActiveApplicationState activeApplicationState, 
			ILocalTimeService localTimeService,
			ScheduleMode scheduleMode)
		{
			_activeApplicationState = activeApplicationState;
			_localTimeService = localTimeService;
			_powerConsumingTimer = mainThreadTimerFactory.Create(scheduleMode);
			
			_activeApplicationState.Activated += OnActivated;
			_activeApplicationState.Deactivated += OnDeactivated;
			_powerConsumingTimer.Tick += OnPowerConsumingTimerTick;
		}

		private DateTime Now => _localTimeService.LocalUtcNow;
		
		public TimeSpan Interval
		{
			get { return _interval; }
			set
			{
				// The inner timer changes right away, and _interval is the value that later ticks
				// and reactivations restore.
				_powerConsumingTimer.Interval = value;
				_interval = value;
			}
		}

		public bool IsStarted { get; private set; }

		public TimerPriority Priority
		{
			get { return _powerConsumingTimer.Priority; }
			set{ _powerConsumingTimer.Priority = value; }
		}

		public void Start()
		{
			_previousTickTime = Now;
			IsStarted = true;

			if (_activeApplicationState.IsActive)
			{
				_powerConsumingTimer.Start();
			}
		}

		public void Stop()
		{
			// Clearing IsStarted stops a later activation from restarting the timer.
			IsStarted = false;
			_powerConsumingTimer.Stop();
		}

		public event Action Tick;
		
		private void OnDeactivated()
		{
			_powerConsumingTimer.Stop();
		}

		private void OnPowerConsumingTimerTick()
		{
			_previousTickTime = Now;
			// Restores the full interval in case OnActivated shortened it.
			_powerConsumingTimer.Interval = Interval;
			Tick.Raise();
		}

		private void OnActivated()
		{
			if (IsStarted == false)
			{
				return;
			}
			
			_powerConsumingTimer.Start();
			
			// Example: with a ten-minute interval and four minutes elapsed, the next tick comes in
			// six minutes. After twelve minutes, Tick fires now.
			var timePassedSincePreviousTick = Now - _previousTickTime;
			
			if (timePassedSincePreviousTick < Interval)
			{
				_powerConsumingTimer.Interval = Interval - timePassedSincePreviousTick;
				return;
			}

			_previousTickTime = Now;
			_powerConsumingTimer.Interval = Interval;
			Tick.Raise();
		}

		public void Dispose()
		{
			if (IsStarted)
			{
				Stop();
			}
			
			_activeApplicationState.Activated -= OnActivated;
			_activeApplicationState.Deactivated -= OnDeactivated;
			_powerConsumingTimer.Tick -= OnPowerConsumingTimerTick;

			_powerConsumingTimer.Dispose();
		}
	}
}
