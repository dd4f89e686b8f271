/*
 * Rounding direction for time lookups: closest, left or right.
 */
namespace Common.Domain.TrendBars
{
    public enum RoundedTo
    {
        Closest,
        Left,
        Right,
    }
}
