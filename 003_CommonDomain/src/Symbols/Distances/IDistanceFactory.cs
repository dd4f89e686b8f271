/*
 * Builds a Distance from a raw value, its distance type and a price quote that may be null.
 */
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Symbols.Distances
{
    public interface IDistanceFactory
    {
        Distance CreateDistance(SymbolDistanceType distanceType, decimal distance, Quote? price);
    }
}
