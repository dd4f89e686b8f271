/*
 * Builds resized bounds: Inflate pushes every side outward by a delta, and IncreaseWidth scales
 * the width while keeping the left edge fixed.
 */
using Mobile.ViewModels.Geometry;

namespace Mobile.ViewModels.Extensions
{
    public static class BoundsExtensions
    {
        public static Bounds Inflate(this Bounds bounds, double inflateDelta)
        {
            // Each side moves by the delta, so each size grows by twice the delta. Example: Left
            // 10, Top 20, 100 by 50, inflated by 5, gives 5, 15, 110 by 60.
            var doubleInflateDelta = inflateDelta * 2;
            return Bounds.CreateByCoordinateAndSize(
                bounds.Left - inflateDelta,
                bounds.Top - inflateDelta,
                bounds.Width + doubleInflateDelta,
                bounds.Height + doubleInflateDelta);
        }

        public static Bounds IncreaseWidth(this Bounds bounds, double ratio)
        {
            return Bounds.CreateByCoordinateAndSize(
                bounds.Left,
                bounds.Top,
                bounds.Width * ratio,
                bounds.Height);
        }
    }
}
