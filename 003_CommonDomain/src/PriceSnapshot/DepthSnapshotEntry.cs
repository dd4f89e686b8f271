namespace Common.Domain.PriceSnapshot
{
    /// <summary>
    /// One level of a market depth snapshot taken with a deal; a side that was not sent is null.
    /// </summary>
    public class DepthSnapshotEntry : ISnapshotEntry
    {
        public decimal? Bid { get; set; }
        public decimal? Ask { get; set; }
        public decimal Volume { get; set; }
    }
}
