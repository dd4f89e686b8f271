/*
 * Returns a measurement's latency, or null when the measurement itself is null.
 */
namespace Common.Domain.Latency
{
    public static class LatencyMeasurementExtensions
    {
        public static double? GetLatencyOrNull(this ILatencyMeasurement latencyMeasurement)
        {
            return latencyMeasurement?.Latency;
        }
    }
}
