/*
 * Schedules retries for bars history requests. IsStarted reports the scheduler's state, and
 * ScheduleRetry returns a non-null handle for a single retry.
 */
using Common.Domain.Chart.ChartSource;
using Common.Infrastructure.Server.ChartSource.RangeBars;
using JetBrains.Annotations;

namespace Common.Infrastructure.Server.ChartSource.FrequencyLimit;

public interface IGetBarsHistoryPromiseRetryScheduler
{
    bool IsStarted { get; }

    [NotNull]
    IScheduledRetry ScheduleRetry();
}
