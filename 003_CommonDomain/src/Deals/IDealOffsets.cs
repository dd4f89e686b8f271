/*
 * Offsets for a deal in both directions, each given as an array with a matching volume total.
 */
namespace Common.Domain.Deals
{
    public interface IDealOffsets
    {
        IOffset[] OffsetBy { get; }

        IOffset[] Offsetting { get; }

        decimal TotalOffsetsByVolume { get; }

        decimal TotalOffsetingVolume { get; }
    }
}
