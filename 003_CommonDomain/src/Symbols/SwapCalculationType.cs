/*
 * Whether swaps are calculated in points or as a percentage.
 */
namespace Common.Domain.Symbols
{
    public enum SwapCalculationType
    {
        Points,
        Percentage
    }
}
