/*
 * Clamps a point into a view's area, holding each coordinate between zero and the view's width or
 * height. For example, x -5 becomes 0, and x 500 in a 320-wide view becomes 320.
 */
namespace Mobile.ViewModels.Geometry
{
    using System;
    using Mobile.Domain.Geometry;
    using Mobile.ViewModels.MvcAbstractions;

    public static class PixelCoordinatesExtensions
    {
        public static PixelCoordinates AdjustTo(this PixelCoordinates pixelCoordinates, IViewWithSize viewWithSize)
        {
            var y = Math.Max(pixelCoordinates.Y, default);
            y = Math.Min(y, viewWithSize.Height);

            return PixelCoordinates.Create(
                Math.Min(Math.Max(pixelCoordinates.X, default), viewWithSize.Width),
                y);
        }
    }
}
