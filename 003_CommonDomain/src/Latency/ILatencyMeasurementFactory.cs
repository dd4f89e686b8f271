/*
 * Builds a measurement from a latency, a tick count taken after the response, and the server time.
 */
using System;

namespace Common.Domain.Latency
{
    public interface ILatencyMeasurementFactory
    {
        ILatencyMeasurement Create(double latency, long ticksAfterResponse, DateTime serverTime);
    }
}
