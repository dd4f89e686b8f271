using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Extensions
{
    public static class PointExtensions
    {
        /// <summary>
        /// A null point gives null; otherwise the new Point copies only Price and DateTime from the
        /// source.
        /// </summary>
        public static IPoint Clone(this IPoint point)
        {
            return point == null ? null : new Point
            {
                Price = point.Price,
                DateTime = point.DateTime
            };
        }
    }
}
