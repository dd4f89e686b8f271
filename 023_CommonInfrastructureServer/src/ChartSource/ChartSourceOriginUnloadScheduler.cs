/*
 * Delays the unloading of chart source origins. Each scheduled origin gets a deadline
 * MaxDelayInSeconds ahead. A main-thread timer then raises UnloadAttempt for every origin whose
 * deadline, less MinDelayInSeconds, has passed, and re-arms itself for the earliest remaining
 * deadline. When the immediate-unload provider is on, all pending origins are released at once,
 * both on scheduling and whenever the provider reports an update.
 */
namespace Common.Infrastructure.Server.ChartSource
{
	using System;
	using System.Collections.Generic;
	using Common.Domain.Time;
	using Core.Container.Attributes;
	using Core.Framework.Extension.Extensions;
	using Core.Framework.Extension.Implementation.Threading.Timers;
	using Core.Framework.Extension.Threading.Timers;
	using Core.Framework.Extension.Threading.Timers.PowerConsuming;
	using Core.Framework.Extension.Time;

	[Export(InstanceKind.PerDependency, typeof(IChartSourceOriginUnloadScheduler))]
    public class ChartSourceOriginUnloadScheduler : IChartSourceOriginUnloadScheduler, IDisposable
	{
		public const int MaxDelayInSeconds = 20;
		public const int MinDelayInSeconds = 2;
		private readonly ITestToolChartSourceOriginImmediateUnloadProvider _chartSourceOriginImmediateUnload;
		private readonly Dictionary<IChartSourceOrigin, DateTime> _dyingOrigins;
		private readonly ILocalTimeService _localTimeService;
		private readonly IPowerConsumingMainThreadTimer _timer;

		public ChartSourceOriginUnloadScheduler(IPowerConsumingMainThreadTimerFactory timerFactory,
			ILocalTimeService localTimeService,
			ITestToolChartSourceOriginImmediateUnloadProvider chartSourceOriginImmediateUnload)
		{
			_dyingOrigins = new();
			_localTimeService = localTimeService;
			_chartSourceOriginImmediateUnload = chartSourceOriginImmediateUnload;
			_timer = timerFactory.Create(ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks);
			_timer.Tick += ProcessOrigins;
			_chartSourceOriginImmediateUnload.Updated += FlushOrigins;
		}

		public void ScheduleUnload(IChartSourceOrigin origin)
		{
			// Scheduling an origin that is already pending resets its deadline to the full delay
			// from now.
			_dyingOrigins[origin] = _localTimeService.LocalNow.AddSeconds(MaxDelayInSeconds);
			if (_chartSourceOriginImmediateUnload.UnloadImmediate)
			{
				ProcessOrigins();
				return;
			}

			// A running timer is left alone; ProcessOrigins re-arms it for the earliest deadline.
			if (_timer.IsStarted)
				return;

			_timer.Interval = TimeSpan.FromSeconds(MaxDelayInSeconds);
			_timer.Start();
		}

		public event Action<IChartSourceOrigin>? UnloadAttempt;

		private void FlushOrigins()
		{
			if (!_chartSourceOriginImmediateUnload.UnloadImmediate)
				return;

			ProcessOrigins();
		}

		private void ProcessOrigins()
		{
			_timer.Stop();
			// With immediate unload, now is DateTime.MaxValue, so every scheduled unload time is
			// at or before it and all pending origins are released.
			var now = _chartSourceOriginImmediateUnload.UnloadImmediate ? DateTime.MaxValue : _localTimeService.LocalNow;
			var deadTimeOrigins = GetDeadTimeOrigins(now, out var earliestDeadTime);
			foreach (var origin in deadTimeOrigins)
			{
				_dyingOrigins.Remove(origin);
				UnloadAttempt?.Raise(origin);
			}

			// The interval runs to the deadline itself. For example, a deadline of 12:00:20 at
			// 12:00:05 gives 15 seconds, so the timer fires past the two-second early threshold.
			if (earliestDeadTime < DateTime.MaxValue)
			{
				_timer.Interval = earliestDeadTime - now;
				_timer.Start();
			}
		}

		private IList<IChartSourceOrigin> GetDeadTimeOrigins(DateTime now, out DateTime earliestDeadTime)
		{
			earliestDeadTime = DateTime.MaxValue;
			var deadTimeOrigins = new List<IChartSourceOrigin>();
			// Origins whose unload time lies more than a day ahead are also released; this covers
			// a local clock that has moved back by more than a day.
			var deadTimeThreshold = now == DateTime.MaxValue ? DateTime.MaxValue : now.AddDays(1);
			foreach (var (origin, deadTime) in _dyingOrigins)
			{
				// An origin counts as due two seconds early. For example, a deadline of 12:00:20
				// becomes 12:00:18, so a tick at 12:00:18 or later releases it.
				var scheduledUnload = deadTime.AddSeconds(-MinDelayInSeconds);
				if (scheduledUnload <= now || scheduledUnload > deadTimeThreshold)
				{
					deadTimeOrigins.Add(origin);
					continue;
				}

				if (deadTime < earliestDeadTime)
					earliestDeadTime = deadTime;
			}

			return deadTimeOrigins;
		}

		public void Dispose()
		{
			_timer.Tick -= ProcessOrigins;
			_chartSourceOriginImmediateUnload.Updated -= FlushOrigins;
			_timer.Dispose();
		}
	}
}
