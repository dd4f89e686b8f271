/*
 * Holds a round-trip latency and a server-time estimate that keeps advancing on the local clock.
 */
using System;
using Core.Framework.Extension.Time.Ticks;

namespace Common.Domain.Latency
{
    public class LatencyMeasurement : ILatencyMeasurement
    {
        private readonly ILongTickProvider _tickProvider;
        private readonly long _ticksAfter;
        private readonly DateTime _measuredServerTime;

        public LatencyMeasurement(ILongTickProvider tickProvider, double latency, long ticksAfter, DateTime serverTime)
        {
            _tickProvider = tickProvider;
            _ticksAfter = ticksAfter;
            Latency = latency;
            // Adds half the round trip as the one-way delay, so a latency of 100 moves the server
            // time forward by 50 ms.
            _measuredServerTime = serverTime.AddMilliseconds(latency / 2);
        }

        public double Latency { get; }

        public DateTime GetServerTime()
        {
            // ticksAfter must be on the provider's MillisecondsCount scale. After 2000 ms, the
            // example above reads as server time plus 2050 ms.
            return _measuredServerTime.AddMilliseconds(_tickProvider.MillisecondsCount - _ticksAfter);
        }
    }
}
