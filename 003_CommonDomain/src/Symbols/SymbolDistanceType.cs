/*
 * Whether distances are measured in points or as a percentage.
 */
namespace Common.Domain.Symbols
{
    public enum SymbolDistanceType
    {
        DistanceInPoints,
        DistanceInPercentage
    }
}
