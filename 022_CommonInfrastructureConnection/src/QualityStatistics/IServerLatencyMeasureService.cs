/*
 * Disposable source of a long latency value, with an Update method and an Updated event.
 */
using System;

namespace Common.Infrastructure.Connection.QualityStatistics
{
    public interface IServerLatencyMeasureService : IDisposable
    {
        long Latency { get; }

        event Action Updated;
        void Update();
    }
}
