using System;

namespace dorlaTor.API
{
    /// <summary>
    /// A pending order as the algorithm sees it. The shorter Modify overloads of Robot read the
    /// current values from here to keep what the caller does not change.
    /// </summary>
    public interface PendingOrder
    {
        int Id { get; }

        PendingOrderType OrderType { get; }

        double VolumeInUnits { get; }

        double? StopLossPips { get; }

        double? TakeProfitPips { get; }

        DateTime? ExpirationTime { get; }

        bool HasTrailingStop { get; }

        StopTriggerMethod? StopLossTriggerMethod { get; }

        StopTriggerMethod? StopOrderTriggerMethod { get; }

        double? StopLimitRangePips { get; }
    }
}
