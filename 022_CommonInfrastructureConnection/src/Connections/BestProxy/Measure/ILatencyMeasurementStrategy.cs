/*
 * Starts latency measurement to the proxies and returns a result promise.
 */
using Common.Domain.Promises;

namespace Common.Infrastructure.Connection.Connections.BestProxy.Measure
{
    public interface ILatencyMeasurementStrategy
    {
        IPromise<PromiseResult> MeasureLatencyToProxies();
    }
}
