/*
 * Carries one PendingOrderData under the ProcessableInDataMode strategy. The constructor stores it
 * unchecked, so a null order passes through.
 */
using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.ToSmallDomain.PendingOrders
{
    /// <summary>
    /// A pending order was added.
    /// </summary>
    [Serializable]
    public class PendingOrderAddedDataMessage : Message
    {
        public PendingOrderAddedDataMessage(PendingOrderData pendingOrderData)
            : base(MessageStrategyKind.ProcessableInDataMode)
        {
            PendingOrderData = pendingOrderData;
        }

        public PendingOrderData PendingOrderData { get; }
    }
}
