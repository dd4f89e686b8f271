/*
 * Decides whether a touch lands on a rectangle's outline rather than its interior. The touch must
 * lie within the rectangle's span on one axis and within the tap threshold of one of that span's
 * two bounding edges on the other axis.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Extensions;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Chart.Panels.Drawings.Rectangle
{
    [Export(InstanceKind.Single, "Chart", typeof(ITapedInRectangleBorderService))]
    public class TapedInRectangleBorderService : ITapedInRectangleBorderService
    {
        public bool IsTapedInBorder(IChartRectangleViewModel chartRectangleViewModel, PixelCoordinates touchCoordinates, IPanelContext panelContext)
        {
            var topLeftPixelCoordinates = panelContext.GetPixelCoordinates(chartRectangleViewModel.TopLeftPoint);
            var bottomRightPixelCoordinates = panelContext.GetPixelCoordinates(chartRectangleViewModel.BottomRightPoint);
            if (topLeftPixelCoordinates == null || bottomRightPixelCoordinates == null)
            {
                // A rectangle whose corners cannot be mapped to pixels is never hit.
                return false;
            }

            var tlPixelX = topLeftPixelCoordinates.Value.X;
            var tlPixelY = topLeftPixelCoordinates.Value.Y;
            var brPixelX = bottomRightPixelCoordinates.Value.X;
            var brPixelY = bottomRightPixelCoordinates.Value.Y;

            // Taking min and max keeps the test working even when the stored corners are swapped.
            var minX = Math.Min(tlPixelX, brPixelX);
            var maxX = Math.Max(tlPixelX, brPixelX);
            var minY = Math.Min(tlPixelY, brPixelY);
            var maxY = Math.Max(tlPixelY, brPixelY);

            // For example, with corners (100, 50) and (300, 150), a touch at (200, 52) is within
            // the X span and 2 pixels from the top edge, so it hits if the threshold is at least
            // 2. A touch at (200, 100) misses.
            if (touchCoordinates.X >= minX 
                && touchCoordinates.X <= maxX
                && (IsCloseTo(touchCoordinates.Y, minY) || IsCloseTo(touchCoordinates.Y, maxY)))
            {
                return true;
            }

            if (touchCoordinates.Y >= minY 
                && touchCoordinates.Y <= maxY
                && (IsCloseTo(touchCoordinates.X, minX) || IsCloseTo(touchCoordinates.X, maxX)))
            {
                return true;
            }

            return false;
        }

        private static bool IsCloseTo(double pixel1, double pixel2)
        {
            // The same threshold applies to both axes.
            var threshold = ChartConstants.LinesTapDistanceInDiu.ToPixels();
            return Math.Abs(pixel2 - pixel1) <= threshold;
        }
    }
}
