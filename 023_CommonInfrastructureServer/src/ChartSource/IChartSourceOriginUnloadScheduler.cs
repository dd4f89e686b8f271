/*
 * Queues origins for unloading and raises UnloadAttempt carrying the origin; it is disposable.
 */
using System;

namespace Common.Infrastructure.Server.ChartSource;

public interface IChartSourceOriginUnloadScheduler : IDisposable
{
    void ScheduleUnload(IChartSourceOrigin    origin);
    event Action<IChartSourceOrigin> UnloadAttempt;
}
