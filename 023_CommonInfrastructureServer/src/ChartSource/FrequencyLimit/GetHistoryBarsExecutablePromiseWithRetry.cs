/*
 * Wraps a bar history request so that a request refused for exceeding the request frequency is
 * repeated through the shared retry scheduler instead of failing. Begin either starts the wrapped
 * request at once or, while the scheduler is busy, queues behind it. When the wrapped request
 * completes, its outcome is reported to the scheduled retry, if there is one. The promise then
 * either completes with that result or schedules another attempt. Cleanup cancels a retry that is
 * still waiting.
 */
using System;
using System.Threading;
using Common.Domain.Chart.ChartSource;
using Common.Domain.Promises;
using Common.Infrastructure.Server.ChartSource.RangeBars;
using Common.Infrastructure.Server.Repositories.TrendBars;
using JetBrains.Annotations;

namespace Common.Infrastructure.Server.ChartSource.FrequencyLimit
{
	public class GetHistoryBarsExecutablePromiseWithRetry<T>
	  : Promise<ChartSourceWithLiveDataPromiseResult<T>>, IGetHistoricalDataFromServerPromise<ChartSourceWithLiveDataPromiseResult<T>>
	{
		private readonly IGetBarsHistoryPromiseRetryScheduler _getBarsHistoryPromiseRetryScheduler;
		private readonly IGetHistoryBarsPromiseFactory<T> _wrappedPromiseFactory;
		/// <summary>
		/// Set only while this promise holds a place in the scheduler. It is null otherwise,
		/// including for a direct first attempt.
		/// </summary>
		[CanBeNull] private IScheduledRetry _scheduledRetry;
		private IPromise<ChartSourceWithLiveDataPromiseResult<T>> _wrappedPromise;

		public GetHistoryBarsExecutablePromiseWithRetry(CancellationToken cancellationToken,
		  IGetHistoryBarsPromiseFactory<T> wrappedPromiseFactory,
		  IGetBarsHistoryPromiseRetryScheduler getBarsHistoryPromiseRetryScheduler)
		  : base(cancellationToken)
		{
			_wrappedPromiseFactory = wrappedPromiseFactory;
			_getBarsHistoryPromiseRetryScheduler = getBarsHistoryPromiseRetryScheduler;
		}

		public IPromise<ChartSourceWithLiveDataPromiseResult<T>> Begin()
		{
			// Joining the queue while the scheduler is active keeps this request from running
			// ahead of those already waiting.
			if (_getBarsHistoryPromiseRetryScheduler.IsStarted)
			{
				ScheduleRetry();
			}
			else
			{
				CreateWrappedPromise();
			}

			return this;
		}

		private void CreateWrappedPromise()
		{
			_wrappedPromise = _wrappedPromiseFactory.Create();
			_wrappedPromise.Completed += OnWrappedPromiseCompleted;
		}

		private void OnWrappedPromiseCompleted(ChartSourceWithLiveDataPromiseResult<T> wrappedResult)
		{
			_wrappedPromise.Completed -= OnWrappedPromiseCompleted;
			if (wrappedResult.Succeed)
			{
				// Reporting success makes the scheduler run its other queued retries at once.
				_scheduledRetry?.SignalSucceeded();
				_scheduledRetry = null;

				RaiseCompleted(wrappedResult);
				return;
			}
			_scheduledRetry?.SignalFailed(wrappedResult.Error);
			_scheduledRetry = null;
			// A null error also ends the request here, because its type compares unequal to the
			// frequency error.
			if (wrappedResult.Error?.Type != ChartSourceErrorType.RequestFrequencyExceeded)
			{
				RaiseCompleted(wrappedResult);
				return;
			}
			ScheduleRetry();
		}

		private void ScheduleRetry()
		{
			_scheduledRetry = _getBarsHistoryPromiseRetryScheduler.ScheduleRetry();
			_scheduledRetry.Retry += Retry;
		}

		private void Retry()
		{
			if (_scheduledRetry != null)
			{
				_scheduledRetry.Retry -= Retry;
			}
			// The factory is called again, so each attempt gets a new wrapped promise.
			CreateWrappedPromise();
		}

		protected override void OnCancelled()
		{
			if (_wrappedPromise != null)
			{
				_wrappedPromise.Completed -= OnWrappedPromiseCompleted;
			}
			base.OnCancelled();
		}

		protected override void Cleanup()
		{
			CancelScheduledRetryIfNeeded();
			base.Cleanup();
		}

		private void CancelScheduledRetryIfNeeded()
		{
			if (_scheduledRetry != null)
			{
				_scheduledRetry.Retry -= Retry;
				// Marking it canceled makes the scheduler skip it when it is dequeued. If it was
				// already running, the scheduler's cancel handler restarts the timer.
				_scheduledRetry.Cancel();
				_scheduledRetry = null;
			}
		}
	}
}
