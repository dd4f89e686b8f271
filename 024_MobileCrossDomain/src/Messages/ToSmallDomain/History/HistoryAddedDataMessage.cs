/*
 * Wraps an array of HistoricalTradeDetailsData under the data-mode strategy. The array is kept by
 * reference and, since it is not checked, may be null or empty.
 */
using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.ToSmallDomain.History
{
    /// <summary>
    /// Trades closed since the history was sent.
    /// </summary>
    [Serializable]
    public class HistoryAddedDataMessage : Message
    {
        public HistoryAddedDataMessage(HistoricalTradeDetailsData[] tradeDetails)
            : base(MessageStrategyKind.ProcessableInDataMode)
        {
            TradeDetails = tradeDetails;
        }

        public HistoricalTradeDetailsData[] TradeDetails { get; }
    }
}
