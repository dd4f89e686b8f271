/*
 * Reports whether aggregated position mode is enabled; Changed passes a bool flag.
 */
using System;

namespace Common.Domain.Trading.Positions.Aggregation
{
    public interface IAggregatedPositionStateProvider
    {
        bool IsAggregatedModeEnabled { get; }
        event Action<bool> Changed;
    }
}
