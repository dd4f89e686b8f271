/*
 * Supplies retry delays: a starting interval, then each next interval computed from the current
 * delay.
 */
using System;

namespace Common.Infrastructure.Server.ChartSource.FrequencyLimit;

public interface IGetRangeBarsRetryIntervalProvider
{
    TimeSpan GetInitialInterval();
    TimeSpan GetNextInterval(TimeSpan currentDelay);
}
