/*
 * Reports the minimum-latency measurement, the nullable current and average latency, and a
 * LatencyChanged event; the service is disposable and reports readiness.
 */
using System;
using Common.Domain.Application.Ready;

namespace Common.Domain.Latency
{
    public interface IServerLatencyMeasureService : IReadyStatusProvider, IDisposable
    {
        ILatencyMeasurement CurrentMinLatency { get; }

        double? CurrentLatency { get; }

        double? CurrentAverageLatency { get; }

        event Action LatencyChanged;
    }
}
