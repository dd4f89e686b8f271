/*
 * Turns a distance type and an amount into a distance object measured in points or in percent.
 */
using System;
using Common.Domain.Symbols.Quotes;
using Core.Container.Attributes;

namespace Common.Domain.Symbols.Distances
{
    [Export(InstanceKind.Single, typeof(IDistanceFactory))]
    public class DistanceFactory : IDistanceFactory
    {
        /// <summary>
        /// The price is passed through unchanged and may be null.
        /// </summary>
        public Distance CreateDistance(SymbolDistanceType distanceType, decimal distance, Quote? price)
        {
            switch (distanceType)
            {
                case SymbolDistanceType.DistanceInPoints:
                    return new PointsDistance(distance, price);
                case SymbolDistanceType.DistanceInPercentage:
                    return new PercentageDistance(distance, price);
                default:
                    // Any other value of the enum is rejected with an exception instead of
                    // yielding a default distance.
                    throw new ArgumentOutOfRangeException(nameof(distanceType), distanceType, null);
            }
        }
    }
}
