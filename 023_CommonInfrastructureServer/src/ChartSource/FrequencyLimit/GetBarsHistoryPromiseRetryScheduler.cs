/*
 * Paces retried bar history requests with a single timer. ScheduleRetry queues a retry and starts
 * the timer. Each tick stops the timer, raises the next retry that is not canceled, and waits for
 * its outcome. A failure or cancel restarts the stopped timer, and the interval grows when the
 * server reported too many requests. A success runs all remaining retries at once and resets the
 * interval. IsStarted stays true from the first scheduled retry until a success or an empty queue,
 * and callers check it to queue instead of requesting directly.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Ready;
using Common.Domain.Chart.ChartSource;
using Common.Infrastructure.Server.ChartSource.RangeBars;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Timers;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Common.Infrastructure.Server.ChartSource.FrequencyLimit
{
	[Export(InstanceKind.PerDependency, typeof(IGetBarsHistoryPromiseRetryScheduler))]
	public class GetBarsHistoryPromiseRetryScheduler : IGetBarsHistoryPromiseRetryScheduler, IDisposable
	{
		private readonly IGetRangeBarsRetryIntervalProvider _getRangeBarsRetryIntervalProvider;
		private readonly Queue<ScheduledRetry> _scheduledRetries = new Queue<ScheduledRetry>();
		private readonly ISystemReadyMonitor _systemReadyMonitor;
		private readonly IPowerConsumingMainThreadTimer _timer;

		public GetBarsHistoryPromiseRetryScheduler(IPowerConsumingMainThreadTimerFactory powerConsumingMainThreadTimerFactory,
		  IGetRangeBarsRetryIntervalProvider getRangeBarsRetryIntervalProvider,
		  ISystemReadyMonitor systemReadyMonitor)
		{
			_getRangeBarsRetryIntervalProvider = getRangeBarsRetryIntervalProvider;
			_systemReadyMonitor = systemReadyMonitor;
			// The timer begins at the initial interval, and any change in the system ready state
			// resets it to that value.
			_timer = powerConsumingMainThreadTimerFactory.Create(OnTick, _getRangeBarsRetryIntervalProvider.GetInitialInterval());
			_systemReadyMonitor.IsReadyChanged += OnSystemIsReadyChanged;
		}

		public IScheduledRetry ScheduleRetry()
		{
			var scheduledRetry = new ScheduledRetry();
			this._scheduledRetries.Enqueue(scheduledRetry);

			if (!IsStarted)
			{
				IsStarted = true;
				_timer.Start();
			}

			return scheduledRetry;
		}

		/// <summary>
		/// Separate from the timer's own state: it stays true while the timer is stopped and a
		/// raised retry has not yet reported back.
		/// </summary>
		public bool IsStarted { get; private set; }

		private void OnSystemIsReadyChanged()
		{
			_timer.Interval = _getRangeBarsRetryIntervalProvider.GetInitialInterval();
		}

		private void OnTick()
		{
			// Stopping first means no further tick can fire until the raised retry reports back
			// through one of the handlers below.
			_timer.Stop();
			if (TryExecuteNextScheduledRetry())
			{
				return;
			}
			// The queue held nothing runnable, so the scheduler goes idle. The next ScheduleRetry
			// starts it again at the initial interval.
			_timer.Interval = _getRangeBarsRetryIntervalProvider.GetInitialInterval();
			IsStarted = false;
		}


		private bool TryGetNextScheduledRetry(out ScheduledRetry scheduledRetry)
		{
			// Canceled retries are dropped here without being raised.
			while (_scheduledRetries.Count > 0)
			{
				scheduledRetry = this._scheduledRetries.Dequeue();
				if (!scheduledRetry.IsCanceled)
				{
					return true;
				}
			}

			scheduledRetry = null;
			return false;
		}

		private bool TryExecuteNextScheduledRetry()
		{
			if (!TryGetNextScheduledRetry(out ScheduledRetry scheduledRetry))
			{
				return false;
			}

			// Handlers are attached only to the retry being run and are removed on its first
			// outcome, so each outcome is handled once.
			scheduledRetry.Cancelled += OnRetryCancelled;
			scheduledRetry.Succeeded += OnRetrySucceeded;
			scheduledRetry.Failed += OnRetryFailed;
			scheduledRetry.RaiseRetry();
			return true;
		}

		private void OnRetryFailed(ScheduledRetry scheduledRetry, IChartSourceError chartSourceError)
		{
			UnsubscribeFromEvents(scheduledRetry);
			if (chartSourceError.Type == ChartSourceErrorType.RequestFrequencyExceeded)
			{
				// Example with the provider's steps: 1 s becomes 3 s, then 5 s, then 10 s, and it
				// stays at 10 s. Other errors retry at the current interval.
				_timer.Interval = _getRangeBarsRetryIntervalProvider.GetNextInterval(_timer.Interval);
			}
			if (!_timer.IsStarted)
			{
				_timer.Start();
			}
		}

		private void OnRetrySucceeded(ScheduledRetry scheduledRetry)
		{
			UnsubscribeFromEvents(scheduledRetry);
			// A success releases every waiting retry without delay. Each one is subscribed just as
			// on a tick, so its outcome also comes back to these handlers. The timer stays
			// stopped, as it was stopped on the tick.
			FlushScheduledRetries();
			_timer.Interval = _getRangeBarsRetryIntervalProvider.GetInitialInterval();
			IsStarted = false;
		}

		private void OnRetryCancelled(ScheduledRetry scheduledRetry)
		{
			UnsubscribeFromEvents(scheduledRetry);
			if (!_timer.IsStarted)
			{
				_timer.Start();
			}
		}

		private void FlushScheduledRetries()
		{
			// Keeps going until the queue has no retry left that is not canceled.
			do
			{
			} while (TryExecuteNextScheduledRetry());
		}

		private void UnsubscribeFromEvents(ScheduledRetry scheduledRetry)
		{
			scheduledRetry.Cancelled -= OnRetryCancelled;
			scheduledRetry.Failed -= OnRetryFailed;
			scheduledRetry.Succeeded -= OnRetrySucceeded;
		}

		public void Dispose()
		{
			_systemReadyMonitor.IsReadyChanged -= OnSystemIsReadyChanged;
			_timer.Dispose();
		}
	}
}
