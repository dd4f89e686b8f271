namespace Server
{
    /// <summary>Positions the accounts hold open when the stand-in starts (data.json OpenTrades), entered at the walk's price of their moment.</summary>
    public sealed partial class Data
    {
        public List<OpenTrade> OpenTrades { get; set; } = new();
    }

    public sealed class OpenTrade
    {
        public long Login { get; set; }
        public string Symbol { get; set; }
        /// <summary>buy or sell.</summary>
        public string Side { get; set; }
        /// <summary>Volume in units of the base asset.</summary>
        public decimal Volume { get; set; }
        public DateTime Opened { get; set; }
    }

    /// <summary>An open position of an account (made by fills while the stand-in runs).</summary>
    public sealed class OpenPosition
    {
        public long PositionId { get; set; }
        public long Login { get; set; }
        public long SymbolId { get; set; }
        public bool Buy { get; set; }
        /// <summary>Volume in units of the base asset.</summary>
        public decimal Volume { get; set; }
        /// <summary>Average entry price.</summary>
        public decimal EntryPrice { get; set; }
        public decimal? StopLoss { get; set; }
        public decimal? TakeProfit { get; set; }
        public bool TrailingStopLoss { get; set; }
        public bool GuaranteedStopLoss { get; set; }
        public string Label { get; set; }
        public string Comment { get; set; }
        public string Channel { get; set; }
        public DateTime Opened { get; set; }
        public DateTime Updated { get; set; }
        /// <summary>Margin the position holds, in the account's currency.</summary>
        public decimal UsedMargin { get; set; }
        /// <summary>The id of the deal that opened it.</summary>
        public long OpeningDealId { get; set; }
    }

    /// <summary>A pending (limit, stop or stop-limit) order of an account, waiting for the walk to reach its price.</summary>
    public sealed class PendingOrder
    {
        public long OrderId { get; set; }
        public long Login { get; set; }
        public long SymbolId { get; set; }
        public bool Buy { get; set; }
        /// <summary>Limit, Stop or StopLimit.</summary>
        public Core.Connection.Protobuf.Server.Common.ProtoOrderType Type { get; set; }
        public decimal Volume { get; set; }
        /// <summary>The price that triggers it (limit price of a limit order, stop price of a stop or stop-limit order).</summary>
        public decimal Price { get; set; }
        /// <summary>Stop-limit: how far (in points) the fill may be from the stop price.</summary>
        public int SlippageInPoints { get; set; }
        public decimal? StopLoss { get; set; }
        public decimal? TakeProfit { get; set; }
        /// <summary>Protection relative to the fill price, in 1/100000 of the price.</summary>
        public long? RelativeStopLoss { get; set; }
        public long? RelativeTakeProfit { get; set; }
        public bool TrailingStopLoss { get; set; }
        public bool GuaranteedStopLoss { get; set; }
        public DateTime? Expiration { get; set; }
        public string Label { get; set; }
        public string Comment { get; set; }
        public string Channel { get; set; }
        /// <summary>The position it adds to or reduces when filled; 0 for a new position.</summary>
        public long PositionId { get; set; }
        public DateTime Created { get; set; }
        public DateTime Updated { get; set; }
    }
}
