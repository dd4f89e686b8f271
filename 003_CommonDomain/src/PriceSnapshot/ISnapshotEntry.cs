/*
 * One price snapshot row: nullable bid and ask quotes with a non-nullable volume.
 */
namespace Common.Domain.PriceSnapshot
{
    public interface ISnapshotEntry
    {
        decimal? Bid { get; set; }
        decimal? Ask { get; set; }
        decimal Volume { get; set; }
    }
}
