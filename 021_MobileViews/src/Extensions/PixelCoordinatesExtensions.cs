/*
 * Converts pixel coordinates to a float point for canvas paths, narrowing each component with
 * ToFloat.
 */
using Core.Framework.Extension.Chart;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Geometry;

namespace Mobile.Views.Extensions
{
    public static class PixelCoordinatesExtensions
    {
        public static PointF ToPointF(this PixelCoordinates pixelCoordinates)
        {
            return new PointF(pixelCoordinates.X.ToFloat(), pixelCoordinates.Y.ToFloat());
        }
    }
}
