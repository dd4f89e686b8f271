/*
 * Supplies a minimum delay and a maximum scheduled tick count as tuning values.
 */
using System;

namespace Common.Infrastructure.Server.Repositories.Positions.Calculations
{
    public interface IPositionRecalculationAggregationTimeProvider
    {
        TimeSpan MinDelay { get; }
        int MaxScheduledTickCount { get; }
    }
}
