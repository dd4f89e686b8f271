using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.ToSmallDomain.PendingOrders
{
    /// <summary>
    /// The full list of pending orders, replacing the one held.
    /// </summary>
    [Serializable]
    public class UpdateAllPendingOrdersDataMessage : Message
    {
        public UpdateAllPendingOrdersDataMessage(PendingOrderData[] data)
            : base(MessageStrategyKind.ProcessableInDataMode)
        {
            Data = data;
        }

        public PendingOrderData[] Data { get; }
    }
}
