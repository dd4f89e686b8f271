using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.ToSmallDomain.PendingOrders
{
    /// <summary>
    /// A pending order left the account (filled or cancelled).
    /// </summary>
    [Serializable]
    public class PendingOrderDeletedDataMessage : Message
    {
        public PendingOrderDeletedDataMessage(long id)
            : base(MessageStrategyKind.ProcessableInDataMode)
        {
            Id = id;
        }

        public long Id { get; }
    }
}
