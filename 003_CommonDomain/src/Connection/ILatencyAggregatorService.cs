/*
 * Holds proxy and server latencies as nullable doubles; each Push method feeds one of the two
 * readings.
 */
namespace Common.Domain.Connection
{
	public interface ILatencyAggregatorService
    {
        double? ProxyLatency { get; }

        double? ServerLatency { get; }

        void PushProxyLatency(double? proxyLatency);

        void PushServerLatency(double? serverLatency);
    }
}
