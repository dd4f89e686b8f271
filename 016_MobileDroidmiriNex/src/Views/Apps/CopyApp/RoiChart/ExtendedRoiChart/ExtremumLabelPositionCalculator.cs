using System.Drawing;
using Android.Views;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart.ExtendedRoiChart
{
    /// <summary>
    /// Places the label that marks a chart extremum so it stays inside the canvas; x and y are the
    /// extremum's pixel coordinates and the result is the label's top-left corner.
    /// </summary>
    public static class ExtremumLabelPositionCalculator
    {
        /// <summary>
        /// The minimum label starts below and right of the point, then flips above or left when it
        /// would cross the canvas edge.
        /// </summary>
        public static PointF CalculateLabelPositionForMinimumExtremum(double x, double y, View canvasView, View labelView)
        {
            var labelViewWidth = labelView.Width;
            var labelViewHeight = labelView.Height;
            var offsetX = 4.0.ToPixels();
            var offsetY = 2.0.ToPixels();
            var xWithOffset = x + offsetX;
            var yWithOffset = y + offsetY;
            // update Y so that it doesn't go beyond the vertical bounds
            if (yWithOffset + labelViewHeight > canvasView.Height)
            {
                // set above the point
                yWithOffset -= labelViewHeight + 2.0 * offsetY;
            }
            // Checked after the downward test, so on a canvas shorter than the label plus offsets
            // the label ends up below the point even if it then overflows the bottom.
            if (yWithOffset < 0)
            {
                // move below the point
                yWithOffset += labelViewHeight + 2.0 *offsetY;
            }
            
            // update X so that it doesn't go beyond the horizontal bounds
            if (xWithOffset + labelViewWidth > canvasView.Width)
            {
                // set left of the point
                xWithOffset -= labelViewWidth + 2.0 * offsetX;
            }
            return new PointF((float)xWithOffset, (float)yWithOffset);
        }
        
        /// <summary>
        /// The maximum label starts above and right of the point; the vertical order of checks is
        /// the reverse of the minimum case, so the bottom-edge check wins on a too-short canvas.
        /// </summary>
        public static PointF CalculateLabelPositionForMaximumExtremum(double x, double y, View canvasView, View labelView)
        {
            // Width and height are read crosswise here, so the vertical shift uses the label's
            // Height and the horizontal shift its Width, matching the minimum case.
            var labelViewWidth = labelView.Height;
            var labelViewHeight = labelView.Width;
            var offsetX = 4.0.ToPixels();
            var offsetY = 2.0.ToPixels();
            var xWithOffset = x + offsetX;
            // Places the label's top edge one offset above the point, minus the label height, so
            // its bottom sits just over the extremum.
            var yWithOffset = y - offsetY - labelViewWidth;
            
            // update Y so that it doesn't go beyond the vertical bounds
            if (yWithOffset < 0)
            {
                // move below the point
                yWithOffset += labelViewWidth + 2.0 *offsetY;
            }
            
            if (yWithOffset + labelViewWidth > canvasView.Height)
            {
                // set above the point
                yWithOffset -= labelViewWidth + 2.0 * offsetY;
            }
            
            // update X so that it doesn't go beyond the horizontal bounds
            if (xWithOffset + labelViewHeight > canvasView.Width)
            {
                // set left of the point
                xWithOffset -= labelViewHeight + 2.0 * offsetX;
            }
            return new PointF((float)xWithOffset, (float)yWithOffset);
        }
    }
}
