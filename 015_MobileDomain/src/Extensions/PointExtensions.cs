/*
 * Helpers that build new Point values. OffsetByPrice shifts the price and keeps the time, so 1.20
 * shifted by 0.05 gives 1.25. Clone copies both values.
 */
using Mobile.Domain.Drawings;

namespace Mobile.Domain.Extensions
{
    public static class PointExtensions
    {
        public static IPoint OffsetByPrice(this IPoint point, double distanceInPrice)
            => new Point(point.Price + distanceInPrice, point.DateTime);
        
        public static IPoint Clone(this IPoint point) => new Point(point.Price, point.DateTime);
    }
}
