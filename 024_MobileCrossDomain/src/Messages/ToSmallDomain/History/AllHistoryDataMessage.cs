using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.ToSmallDomain.History
{
    /// <summary>
    /// The whole trade history, sent in reply to GetHistoryMessage.
    /// </summary>
    [Serializable]
    public class AllHistoryDataMessage : Message
    {
        public AllHistoryDataMessage(HistoricalTradeDetailsData[] details)
            : base(MessageStrategyKind.ProcessableInDataMode)
        {
            Details = details;
        }

        public HistoricalTradeDetailsData[] Details { get; }
    }
}
