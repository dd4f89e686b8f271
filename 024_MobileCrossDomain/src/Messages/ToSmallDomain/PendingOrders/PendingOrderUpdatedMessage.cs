using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.ToSmallDomain.PendingOrders
{
    /// <summary>
    /// Raises Modified for a pending order changed before.
    /// </summary>
    [Serializable]
    public class PendingOrderUpdatedMessage : Message
    {
        public PendingOrderUpdatedMessage(long pendingOrderId)
            : base(MessageStrategyKind.Default)
        {
            PendingOrderId = pendingOrderId;
        }

        public long PendingOrderId { get; }
    }
}
