/*
 * Handle for one scheduled retry. Retry fires to run it, and the caller can cancel it or report
 * success or failure.
 */
using System;
using Common.Domain.Chart.ChartSource;

namespace Common.Infrastructure.Server.ChartSource.RangeBars;

public interface IScheduledRetry
{
    event Action Retry;

    void Cancel();
    void SignalSucceeded();
    void SignalFailed(IChartSourceError error);
}
