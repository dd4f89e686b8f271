/*
 * Serves as the single IPowerConsumingMainThreadTimerFactory and hands its three shared
 * dependencies to every new PowerConsumingMainThreadTimer. The short Create only sets the schedule
 * mode. The long one builds on it, then sets the interval, priority and tick handler, and starts
 * the timer if asked.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Timers;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Core.Framework.Extension.Implementation.Threading.Timers.PowerConsuming
{
	/// <summary>
	/// Every call makes a new timer, owned by the caller, who disposes it.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IPowerConsumingMainThreadTimerFactory))]
	public class PowerConsumingMainThreadTimerFactory : IPowerConsumingMainThreadTimerFactory
	{
		private readonly IMainThreadDispatcher _mainThreadDispatcher;
		private readonly ITimerSessionFactory _timerSessionFactory;
		private readonly ISystemTimersFactory _systemTimersFactory;

		public PowerConsumingMainThreadTimerFactory(
			IMainThreadDispatcher mainThreadDispatcher,
			ITimerSessionFactory timerSessionFactory,
			ISystemTimersFactory systemTimersFactory)
		{
			_mainThreadDispatcher = mainThreadDispatcher;
			_timerSessionFactory = timerSessionFactory;
			_systemTimersFactory = systemTimersFactory;
		}

		public IPowerConsumingMainThreadTimer Create(
			ScheduleMode scheduleMode = ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks)
		{
			return new PowerConsumingMainThreadTimer(_mainThreadDispatcher, _timerSessionFactory, _systemTimersFactory)
			{
				ScheduleMode = scheduleMode
			};
		}

		public IPowerConsumingMainThreadTimer Create(
			Action onTick,
			TimeSpan interval,
			bool started = false,
			TimerPriority priority = TimerPriority.Normal,
			ScheduleMode scheduleMode = ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks)
		{
			// Start is left to the end so the timer starts with the given interval, priority and
			// handler already in place. With started false, the caller must call Start.
			var timer = Create(scheduleMode);
			timer.Interval = interval;
			timer.Priority = priority;
			timer.Tick += onTick;
			if (started)
			{
				timer.Start();
			}

			return timer;
		}
	}
}
