/*
 * Builds latency measurements that all share the injected tick provider. Callers must read
 * ticksAfterResponse from that same provider so that GetServerTime's elapsed-time subtraction uses
 * one clock.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Time.Ticks;

namespace Common.Domain.Latency
{
    [Export(InstanceKind.Single, typeof(ILatencyMeasurementFactory))]
    public class LatencyMeasurementFactory : ILatencyMeasurementFactory
    {
        private readonly ILongTickProvider _tickProvider;

        public LatencyMeasurementFactory(ILongTickProvider tickProvider)
        {
            _tickProvider = tickProvider;
        }

        public ILatencyMeasurement Create(double latency, long ticksAfterResponse, DateTime serverTime)
        {
            return new LatencyMeasurement(_tickProvider, latency, ticksAfterResponse, serverTime);
        }
    }
}
