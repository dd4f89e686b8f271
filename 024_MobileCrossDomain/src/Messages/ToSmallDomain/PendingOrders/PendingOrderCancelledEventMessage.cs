/*
 * Unlike the data messages beside it, uses MessageStrategyKind.Default. It carries only the order
 * Id and a PendingOrderCancellationReason, not the order's data.
 */
using Mobile.CrossDomain.Messages;
using System;
using dorlaTor.API;

namespace Mobile.CrossDomain.Messages.ToSmallDomain.PendingOrders
{
    /// <summary>
    /// Raises Cancelled for a pending order.
    /// </summary>
    [Serializable]
    public class PendingOrderCancelledEventMessage : Message
    {
        /// <summary>
        /// Both values are set once here and read through get-only properties.
        /// </summary>
        public PendingOrderCancelledEventMessage(long id, PendingOrderCancellationReason cancellationReason)
            : base(MessageStrategyKind.Default)
        {
            Id = id;
            CancellationReason = cancellationReason;
        }

        public long Id { get; }

        public PendingOrderCancellationReason CancellationReason { get; }
    }
}
