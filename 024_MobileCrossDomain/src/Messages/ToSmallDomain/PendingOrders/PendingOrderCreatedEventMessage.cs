/*
 * Wraps one pending order's data in a serializable message that uses the default strategy kind,
 * unlike the data-mode pending order messages.
 */
using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.ToSmallDomain.PendingOrders
{
    /// <summary>
    /// Raises Created for a pending order added before.
    /// </summary>
    [Serializable]
    public class PendingOrderCreatedEventMessage : Message
    {
        /// <summary>
        /// Stores the argument as given, so a null order data is not rejected here.
        /// </summary>
        public PendingOrderCreatedEventMessage(PendingOrderData pendingOrderData)
            : base(MessageStrategyKind.Default)
        {
            PendingOrderData = pendingOrderData;
        }

        public PendingOrderData PendingOrderData { get; }
    }
}
