/*
 * Carries a pending order's changeable values, keyed by Id, under the data-mode strategy. They are
 * set once by the constructor and read through get-only properties. The nullable members may be
 * null, while Volume, TargetPrice and HasTrailingStop always hold a value.
 */
using Mobile.CrossDomain.Messages;
using System;
using dorlaTor.API;

namespace Mobile.CrossDomain.Messages.ToSmallDomain.PendingOrders
{
    /// <summary>
    /// New values of a pending order; the Modified event follows with PendingOrderUpdatedMessage.
    /// </summary>
    [Serializable]
    public class PendingOrderChangedDataMessage : Message
    {
        /// <summary>
        /// Arguments map positionally onto the properties. stopLoss, stopLossPips, takeProfit and
        /// takeProfitPips are adjacent double? parameters, so swapped arguments still compile.
        /// </summary>
        public PendingOrderChangedDataMessage(long id, double volume, DateTime? expirationTimeInUtc, double targetPrice, double? stopLoss, double? stopLossPips, double? takeProfit, double? takeProfitPips, bool hasTrailingStop, StopTriggerMethod? stopLossTriggerMethod, StopTriggerMethod? stopOrderTriggerMethod, double? stopLimitRangePips)
            : base(MessageStrategyKind.ProcessableInDataMode)
        {
            Id = id;
            Volume = volume;
            ExpirationTimeInUtc = expirationTimeInUtc;
            TargetPrice = targetPrice;
            // A price and a pips distance are kept for both stop loss and take profit; nothing
            // here keeps each pair consistent.
            StopLoss = stopLoss;
            StopLossPips = stopLossPips;
            TakeProfit = takeProfit;
            TakeProfitPips = takeProfitPips;
            HasTrailingStop = hasTrailingStop;
            // There are two separate nullable trigger methods, one for the stop loss and one for
            // the stop order.
            StopLossTriggerMethod = stopLossTriggerMethod;
            StopOrderTriggerMethod = stopOrderTriggerMethod;
            StopLimitRangePips = stopLimitRangePips;
        }

        public long Id { get; }

        public double Volume { get; }

        /// <summary>
        /// Nothing checks or converts the kind of this DateTime; only the name marks it as UTC.
        /// </summary>
        public DateTime? ExpirationTimeInUtc { get; }

        public double TargetPrice { get; }

        public double? StopLoss { get; }

        public double? StopLossPips { get; }

        public double? TakeProfit { get; }

        public double? TakeProfitPips { get; }

        public bool HasTrailingStop { get; }

        public StopTriggerMethod? StopLossTriggerMethod { get; }

        public StopTriggerMethod? StopOrderTriggerMethod { get; }

        public double? StopLimitRangePips { get; }
    }
}
