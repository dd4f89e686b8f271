/*
 * A serializable record of one closed trade with settable properties and no constructor. Any
 * member that is not set keeps its default, a null string or DateTime.MinValue.
 */
using System;
using dorlaTor.API;

namespace Mobile.CrossDomain.Messages.ToSmallDomain.History
{
    /// <summary>
    /// One closed trade as the host sees it; times are in UTC.
    /// </summary>
    [Serializable]
    public class HistoricalTradeDetailsData
    {
        public long ClosingDealId { get; set; }

        public long PositionId { get; set; }

        public string SymbolCode { get; set; }

        public TradeType TradeType { get; set; }

        public double VolumeInUnits { get; set; }

        public double Quantity { get; set; }

        public double EntryPrice { get; set; }

        /// <summary>
        /// Nothing here converts these DateTime values or checks their kind; the InUtc suffix is
        /// the only marker.
        /// </summary>
        public DateTime EntryTimeInUtc { get; set; }

        public double ClosingPrice { get; set; }

        public DateTime ClosingTimeInUtc { get; set; }

        public string Label { get; set; }

        public string Comment { get; set; }

        public double Commissions { get; set; }

        public double Swap { get; set; }

        public double Pips { get; set; }

        /// <summary>
        /// GrossProfit, NetProfit, Commissions and Swap are all stored as sent; nothing here
        /// derives one from the others.
        /// </summary>
        public double GrossProfit { get; set; }

        public double NetProfit { get; set; }

        public double Balance { get; set; }
    }
}
