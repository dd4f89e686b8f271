/*
 * Holds the ping thresholds for switching between normal and slow connection speed, one for each
 * direction, with setters and Reset.
 */
using System;

namespace Common.Domain.Connection
{
    public interface IConnectionSpeedPingThresholdManager
    {
        TimeSpan NormalToSlowThreshold { get; }

        TimeSpan SlowToNormalThreshold { get; }

        void SetNormalToSlowThreshold(TimeSpan threshold);
        void SetSlowToNormalThreshold(TimeSpan threshold);

        void Reset();
    }
}
