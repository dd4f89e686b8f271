using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.ToSmallDomain.PendingOrders
{
    /// <summary>
    /// Raises Filled for a pending order once the position it opened is known.
    /// </summary>
    [Serializable]
    public class PendingOrderFilledEventMessage : Message
    {
        public PendingOrderFilledEventMessage(long orderId, long positionId)
            : base(MessageStrategyKind.Default)
        {
            OrderId = orderId;
            PositionId = positionId;
        }

        public long OrderId { get; }

        public long PositionId { get; }
    }
}
