/*
 * Positions are either not aggregated or aggregated by direction.
 */
namespace Common.Domain.Trading.Positions
{
    public enum PositionAggregationMode
    {
        None,
        Direction
    }
}
