/*
 * A handle shared by the retry scheduler and a retrying history request. The scheduler raises
 * Retry when it is the request's turn. The request reports back through SignalSucceeded,
 * SignalFailed or Cancel, which raise the events the scheduler listens to.
 */
using System;
using Common.Domain.Chart.ChartSource;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.ChartSource.RangeBars
{
	public class ScheduledRetry : IScheduledRetry
	{
		public bool IsCanceled { get; private set; }

		public void Cancel()
		{
			// The flag is set before the event, so the scheduler skips this retry if it is still
			// queued.
			IsCanceled = true;
			Cancelled.Raise(this);
		}

		public void SignalSucceeded()
		{
			Succeeded.Raise(this);
		}

		public void SignalFailed(IChartSourceError error)
		{
			Failed.Raise(this, error);
		}

		public event Action Retry;

		public event Action<ScheduledRetry> Cancelled;

		public event Action<ScheduledRetry> Succeeded;

		public event Action<ScheduledRetry, IChartSourceError> Failed;

		public void RaiseRetry()
		{
			Retry.Raise();
		}
	}
}
