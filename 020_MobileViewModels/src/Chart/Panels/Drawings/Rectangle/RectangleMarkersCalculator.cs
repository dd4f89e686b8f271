/*
 * Pure pixel geometry for rectangle markers. Every result holds the nine handles of an
 * axis-aligned rectangle: four corners, four edge midpoints and the centre. GetFromGridArea and
 * GetFromPoints each reduce their input to three X values and three Y values. GetMoved shifts the
 * two corners according to the dragged handle and then reuses GetFromPoints. No state is kept
 * between calls.
 */
using Core.Container.Attributes;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.MvcAbstractions;

namespace Mobile.ViewModels.Chart.Panels.Drawings.Rectangle
{
    [Export(InstanceKind.Single, "Chart", typeof(IRectangleMarkersCalculator))]
    public class RectangleMarkersCalculator : IRectangleMarkersCalculator
    {
        /// <summary>
        /// Holds three X positions and three Y positions; each handle pairs one X with one Y.
        /// </summary>
        private struct RectangleDimensions
        {
            public readonly double HorizontalLeftPixel;
            public readonly double HorizontalCenterPixel;
            public readonly double HorizontalRightPixel;
            public readonly double VerticalTopPixel;
            public readonly double VerticalMiddlePixel;
            public readonly double VerticalBottomPixel;

            public RectangleDimensions(
                double horizontalLeftPixel,
                double horizontalCenterPixel,
                double horizontalRightPixel,
                double verticalTopPixel,
                double verticalMiddlePixel,
                double verticalBottomPixel)
            {
                HorizontalLeftPixel = horizontalLeftPixel;
                HorizontalCenterPixel = horizontalCenterPixel;
                HorizontalRightPixel = horizontalRightPixel;
                VerticalTopPixel = verticalTopPixel;
                VerticalMiddlePixel = verticalMiddlePixel;
                VerticalBottomPixel = verticalBottomPixel;
            }
        }

        public RectangleMarkersCoordinates GetFromGridArea(IViewWithSize gridArea)
        {
            // Places the rectangle over the middle half of the grid. For a 400 by 200 area, X is
            // 100, 200, 300 and Y is 50, 100, 150, giving TopLeft (100, 50), MiddleCenter (200,
            // 100) and BottomRight (300, 150). Multiplying by 1.0 first makes the quarters
            // floating-point values even for integer sizes.
            var horizontalLeftPixel = gridArea.Width * 1.0 / 4;
            var horizontalCenterPixel = gridArea.Width * 2.0 / 4;
            var horizontalRightPixel = gridArea.Width * 3.0 / 4;
            var verticalTopPixel = gridArea.Height * 1.0 / 4;
            var verticalMiddlePixel = gridArea.Height * 2.0 / 4;
            var verticalBottomPixel = gridArea.Height * 3.0 / 4;

            return GetRectangleMarkersByDimensions(
                new RectangleDimensions(
                    horizontalLeftPixel,
                    horizontalCenterPixel,
                    horizontalRightPixel,
                    verticalTopPixel,
                    verticalMiddlePixel,
                    verticalBottomPixel));
        }

        /// <summary>
        /// The centre lines are the averages of the two corners. The corners themselves are used as
        /// given, with no reordering.
        /// </summary>
        public RectangleMarkersCoordinates GetFromPoints(PixelCoordinates topLeftPixelCoordinates,
            PixelCoordinates bottomRightPixelCoordinates)
        {
            return GetRectangleMarkersByDimensions(
                GetRectangleDimensions(topLeftPixelCoordinates, bottomRightPixelCoordinates));
        }

        /// <summary>
        /// Returns the handles after the handle at rectangleMarkerPosition is dragged by
        /// pixelDelta. Corner handles move two edges and edge handles move one. MiddleCenter moves
        /// all four edges, which translates the whole rectangle without resizing it.
        /// </summary>
        public RectangleMarkersCoordinates GetMoved(
            PixelDelta pixelDelta,
            PixelCoordinates topLeftPixelCoordinates,
            PixelCoordinates bottomRightPixelCoordinates,
            RectangleMarkerPosition rectangleMarkerPosition)
        {
            // The working copies start at the current corners, so any edge the handle does not
            // control stays where it is.
            var pixelX1 = topLeftPixelCoordinates.X;
            var pixelY1 = topLeftPixelCoordinates.Y;
            var pixelX2 = bottomRightPixelCoordinates.X;
            var pixelY2 = bottomRightPixelCoordinates.Y;

            var topLeftX = pixelX1;
            var bottomRightX = pixelX2;
            var topLeftY = pixelY1;
            var bottomRightY = pixelY2;

            // Handles on the left side, plus MiddleCenter, move the left edge.
            if (rectangleMarkerPosition == RectangleMarkerPosition.TopLeft ||
                rectangleMarkerPosition == RectangleMarkerPosition.MiddleCenter ||
                rectangleMarkerPosition == RectangleMarkerPosition.MiddleLeft ||
                rectangleMarkerPosition == RectangleMarkerPosition.BottomLeft)
            {
                topLeftX = pixelX1 + pixelDelta.DeltaX;
            }

            // Handles on the right side, plus MiddleCenter, move the right edge.
            if (rectangleMarkerPosition == RectangleMarkerPosition.TopRight ||
                rectangleMarkerPosition == RectangleMarkerPosition.MiddleCenter ||
                rectangleMarkerPosition == RectangleMarkerPosition.MiddleRight ||
                rectangleMarkerPosition == RectangleMarkerPosition.BottomRight)
            {
                bottomRightX = pixelX2 + pixelDelta.DeltaX;
            }

            // Handles in the top row, plus MiddleCenter, move the top edge.
            if (rectangleMarkerPosition == RectangleMarkerPosition.TopLeft ||
                rectangleMarkerPosition == RectangleMarkerPosition.TopCenter ||
                rectangleMarkerPosition == RectangleMarkerPosition.TopRight ||
                rectangleMarkerPosition == RectangleMarkerPosition.MiddleCenter)
            {
                topLeftY = pixelY1 + pixelDelta.DeltaY;
            }

            // Handles in the bottom row, plus MiddleCenter, move the bottom edge. For example,
            // dragging BottomRight by (10, -5) with corners (100, 50) and (300, 150) gives corners
            // (100, 50) and (310, 145).
            if (rectangleMarkerPosition == RectangleMarkerPosition.MiddleCenter ||
                rectangleMarkerPosition == RectangleMarkerPosition.BottomLeft ||
                rectangleMarkerPosition == RectangleMarkerPosition.BottomCenter ||
                rectangleMarkerPosition == RectangleMarkerPosition.BottomRight)
            {
                bottomRightY = pixelY2 + pixelDelta.DeltaY;
            }

            // Nothing limits the delta, so a drag past the opposite edge gives a top-left corner
            // to the right of or below the bottom-right one. The handles are still computed from
            // the points as given.
            return GetFromPoints(
                PixelCoordinates.Create(topLeftX, topLeftY),
                PixelCoordinates.Create(bottomRightX, bottomRightY));
        }

        private static RectangleDimensions GetRectangleDimensions(
            PixelCoordinates topLeftPixelCoordinates,
            PixelCoordinates bottomRightPixelCoordinates)
        {
            var horizontalLeftPixel = topLeftPixelCoordinates.X;
            // For example, X corners of 100 and 310 give a centre of 205.
            var horizontalCenterPixel = (topLeftPixelCoordinates.X + bottomRightPixelCoordinates.X) / 2;
            var horizontalRightPixel = bottomRightPixelCoordinates.X;
            var verticalTopPixel = topLeftPixelCoordinates.Y;
            var verticalMiddlePixel = (topLeftPixelCoordinates.Y + bottomRightPixelCoordinates.Y) / 2;
            var verticalBottomPixel = bottomRightPixelCoordinates.Y;

            return new RectangleDimensions(
                horizontalLeftPixel,
                horizontalCenterPixel,
                horizontalRightPixel,
                verticalTopPixel,
                verticalMiddlePixel,
                verticalBottomPixel);
        }

        /// <summary>
        /// Each handle takes its X from left, centre or right and its Y from top, middle or bottom,
        /// matching its name. For example, BottomCenter is (HorizontalCenterPixel,
        /// VerticalBottomPixel).
        /// </summary>
        private static RectangleMarkersCoordinates GetRectangleMarkersByDimensions(
            RectangleDimensions rectangleDimensions)
        {
            return new RectangleMarkersCoordinates
            {
                TopCenter = PixelCoordinates.Create(
                    rectangleDimensions.HorizontalCenterPixel,
                    rectangleDimensions.VerticalTopPixel),

                TopLeft = PixelCoordinates.Create(
                    rectangleDimensions.HorizontalLeftPixel,
                    rectangleDimensions.VerticalTopPixel),

                TopRight = PixelCoordinates.Create(
                    rectangleDimensions.HorizontalRightPixel,
                    rectangleDimensions.VerticalTopPixel),

                MiddleCenter = PixelCoordinates.Create(
                    rectangleDimensions.HorizontalCenterPixel,
                    rectangleDimensions.VerticalMiddlePixel),

                MiddleLeft = PixelCoordinates.Create(
                    rectangleDimensions.HorizontalLeftPixel,
                    rectangleDimensions.VerticalMiddlePixel),

                MiddleRight = PixelCoordinates.Create(
                    rectangleDimensions.HorizontalRightPixel,
                    rectangleDimensions.VerticalMiddlePixel),

                BottomCenter = PixelCoordinates.Create(
                    rectangleDimensions.HorizontalCenterPixel,
                    rectangleDimensions.VerticalBottomPixel),

                BottomLeft = PixelCoordinates.Create(
                    rectangleDimensions.HorizontalLeftPixel,
                    rectangleDimensions.VerticalBottomPixel),

                BottomRight = PixelCoordinates.Create(
                    rectangleDimensions.HorizontalRightPixel,
                    rectangleDimensions.VerticalBottomPixel)
            };
        }
    }
}
