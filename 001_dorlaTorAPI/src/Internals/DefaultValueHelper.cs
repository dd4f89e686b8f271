namespace dorlaTor.API.Internals
{
    /// <summary>
    /// Fills in the trigger methods and stop limit range that Robot's trading overloads leave
    /// unset. A stop loss trigger exists only with a stop loss, a stop order trigger only for Stop
    /// and StopLimit orders, and a stop limit range only for StopLimit orders; where one exists and
    /// none is given, Trade is the default trigger.
    /// </summary>
    internal static class DefaultValueHelper
    {
        public static StopTriggerMethod? ResolveStopLossTriggerMethod(double? stopLoss)
        {
            return ResolveStopLossTriggerMethod(null, stopLoss);
        }

        public static StopTriggerMethod? ResolveStopLossTriggerMethod(StopTriggerMethod? stopLossTriggerMethod, double? stopLoss)
        {
            if (!stopLoss.HasValue)
            {
                return null;
            }

            return stopLossTriggerMethod ?? StopTriggerMethod.Trade;
        }

        public static StopTriggerMethod? ResolveStopOrderTriggerMethod(PendingOrderType orderType, StopTriggerMethod? stopOrderTriggerMethod)
        {
            if (orderType != PendingOrderType.Stop && orderType != PendingOrderType.StopLimit)
            {
                return null;
            }

            return stopOrderTriggerMethod ?? StopTriggerMethod.Trade;
        }

        public static double? ResolveStopLimitRangePips(PendingOrder pendingOrder, double? stopLimitRangePips)
        {
            if (pendingOrder.OrderType != PendingOrderType.StopLimit)
            {
                return null;
            }

            return stopLimitRangePips ?? pendingOrder.StopLimitRangePips;
        }
    }
}
