/*
 * Manages a line with three draggable dot markers at the start, end and midpoint. It creates the
 * shapes, restyles them, hit-tests taps, applies drags and re-projects after transformation
 * changes. The model keeps pixel positions in its shapes and chart points in StartPoint and
 * EndPoint. Drags convert pixels to chart points through the transformations provider, and
 * HandleTransformationChanges converts the other way. The middle marker is recomputed as the
 * average of the two endpoints on each of these changes.
 */
using Core.Container.Attributes;
using Mobile.Domain.Chart;
using Mobile.Domain.Drawings;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.NewDrawings.Shapes;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Chart.NewDrawings.DrawingModels.TrendLines
{
    [Export(InstanceKind.Single, typeof(IThreePointsLineInteractionStrategy))]
    public class ThreePointsLineInteractionStrategy : IThreePointsLineInteractionStrategy
    {
        #region Fields

        /// <summary>
        /// There are separate tolerances for the dot markers and the line body. Each is converted
        /// to pixels once, when the instance is created.
        /// </summary>
        private readonly double _maxDotsTapDistanceInPixels = ChartConstants.DotsTapDistanceInDiu.ToPixels();
        private readonly double _maxLinesTapDistanceInPixels = ChartConstants.LinesTapDistanceInDiu.ToPixels();

        #endregion

        #region Interface Implementations
        #region IThreePointsLineInteractionStrategy

        /// <summary>
        /// Sets only the right-side extension. The line color is copied to all three markers so
        /// they match the line.
        /// </summary>
        public void UpdateRenderingModel(IThreePointsLineModel renderingModel, bool extendToInfinity, LineParameters lineParameters)
        {
            renderingModel.LineShape.ExtendInfinitelyToRight = extendToInfinity;
            renderingModel.LineShape.LineParameters = lineParameters;

            var color = lineParameters.Color;

            renderingModel.StartMarkerShape.Color = color;
            renderingModel.EndMarkerShape.Color = color;
            renderingModel.MiddleMarkerShape.Color = color;
        }

        /// <summary>
        /// Checks in a fixed priority: start, end, middle, then the line. On a zero-length line,
        /// all dots overlap and the start marker wins. The line needs both the cheap bounding-box
        /// test and the exact distance test. Null means nothing was hit.
        /// </summary>
        public IShape GetTappedShape(IThreePointsLineModel renderingModel, PixelCoordinates pixelCoordinates)
        {
            if (renderingModel.StartMarkerShape.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
            {
                return renderingModel.StartMarkerShape;
            }

            if (renderingModel.EndMarkerShape.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
            {
                return renderingModel.EndMarkerShape;
            }

            if (renderingModel.MiddleMarkerShape.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
            {
                return renderingModel.MiddleMarkerShape;
            }

            if (renderingModel.LineShape.Boundary.Contains(pixelCoordinates, _maxLinesTapDistanceInPixels)
                && renderingModel.LineShape.IsTapped(pixelCoordinates, _maxLinesTapDistanceInPixels))
            {
                return renderingModel.LineShape;
            }

            return null;
        }

        /// <summary>
        /// True if either point is null or any of its price and time values has no value. A drawing
        /// is treated as placed only when all four are set.
        /// </summary>
        public bool IsNewDrawing(IPoint startPoint, IPoint endPoint)
        {
            return startPoint == null || endPoint == null || !startPoint.DateTime.HasValue ||
                   !startPoint.Price.HasValue || !endPoint.DateTime.HasValue || !endPoint.Price.HasValue;
        }

        /// <summary>
        /// Dragging the line or the middle marker translates the whole line by the offset from the
        /// current center. Dragging an end marker moves just that end. Any other shape is ignored.
        /// For start (0,0), end (100,50) and center (50,25), a new center of (60,35) gives a delta
        /// of (10,10), so start becomes (10,10), end (110,60) and middle (60,35).
        /// </summary>
        public void MoveShape(IThreePointsLineModel renderingModel, IShape shape, PixelCoordinates newCenterCoordinates, IUIThreadTransformationsProvider transformationsProvider)
        {
            if (shape == renderingModel.LineShape || shape == renderingModel.MiddleMarkerShape)
            {
                var delta = newCenterCoordinates - renderingModel.LineShape.CenterPixelCoordinates;
                var startCoordinates = renderingModel.LineShape.StartPixelCoordinates + delta;
                var endCoordinates = renderingModel.LineShape.EndPixelCoordinates + delta;
                var middleCoordinates = startCoordinates + endCoordinates;
                middleCoordinates /= 2d;
                renderingModel.LineShape.StartPixelCoordinates = startCoordinates;
                renderingModel.LineShape.EndPixelCoordinates = endCoordinates;
                renderingModel.StartMarkerShape.PixelCoordinates = startCoordinates;
                renderingModel.EndMarkerShape.PixelCoordinates = endCoordinates;
                renderingModel.MiddleMarkerShape.PixelCoordinates = middleCoordinates;
                renderingModel.StartPoint = transformationsProvider.GetPoint(startCoordinates);
                renderingModel.EndPoint = transformationsProvider.GetPoint(endCoordinates);
                return;
            }

            // The end stays fixed. Only StartPoint is re-derived from pixels, and the middle
            // marker follows the new midpoint.
            if (shape == renderingModel.StartMarkerShape)
            {
                var middleCoordinates = newCenterCoordinates + renderingModel.LineShape.EndPixelCoordinates;
                middleCoordinates /= 2d;
                renderingModel.LineShape.StartPixelCoordinates = newCenterCoordinates;
                renderingModel.StartMarkerShape.PixelCoordinates = newCenterCoordinates;
                renderingModel.MiddleMarkerShape.PixelCoordinates = middleCoordinates;
                renderingModel.StartPoint = transformationsProvider.GetPoint(newCenterCoordinates);
                return;
            }

            // The mirror of the start-marker case: the start stays fixed, and only EndPoint is
            // recomputed.
            if (shape == renderingModel.EndMarkerShape)
            {
                var middleCoordinates = renderingModel.LineShape.StartPixelCoordinates + newCenterCoordinates;
                middleCoordinates /= 2d;
                renderingModel.LineShape.EndPixelCoordinates = newCenterCoordinates;
                renderingModel.EndMarkerShape.PixelCoordinates = newCenterCoordinates;
                renderingModel.MiddleMarkerShape.PixelCoordinates = middleCoordinates;
                renderingModel.EndPoint = transformationsProvider.GetPoint(newCenterCoordinates);
            }
        }

        /// <summary>
        /// Re-projects the stored chart points to pixels, the inverse of what drags do. The chart
        /// points stay unchanged, so the line stays attached to the same prices and times.
        /// </summary>
        public void HandleTransformationChanges(IThreePointsLineModel renderingModel, IUIThreadTransformationsProvider transformationsProvider)
        {
            var first = transformationsProvider.GetPixelCoordinates(renderingModel.StartPoint);
            var second = transformationsProvider.GetPixelCoordinates(renderingModel.EndPoint);
            renderingModel.LineShape.StartPixelCoordinates = first;
            renderingModel.LineShape.EndPixelCoordinates = second;
            renderingModel.StartMarkerShape.PixelCoordinates = first;
            renderingModel.EndMarkerShape.PixelCoordinates = second;

            var middleCoordinates = first + second;
            middleCoordinates /= 2d;
            renderingModel.MiddleMarkerShape.PixelCoordinates = middleCoordinates;
        }

        /// <summary>
        /// All four shapes can move on both axes. The nested `LineShape = { ... }` initializer sets
        /// properties on the LineShape already passed to the constructor rather than replacing it.
        /// The markers are colored from the line parameters, matching UpdateRenderingModel.
        /// </summary>
        public IThreePointsLineModel CreateRenderingModel(PixelCoordinates startCoordinates, PixelCoordinates endCoordinates, IPoint startPoint,
            IPoint endPoint, LineParameters lineParameters, bool extendToInfinity)
        {
            var lineShape = new LineShape(startCoordinates, endCoordinates, ShapeMovingInteractionKind.MoveVerticallyAndHorizontally);
            var startDotShape = new DotShape(startCoordinates, ShapeMovingInteractionKind.MoveVerticallyAndHorizontally);
            var endDotShape = new DotShape(endCoordinates, ShapeMovingInteractionKind.MoveVerticallyAndHorizontally);
            var middleCoordinates = startCoordinates + endCoordinates;
            middleCoordinates /= 2d;
            var middleDotShape = new DotShape(middleCoordinates, ShapeMovingInteractionKind.MoveVerticallyAndHorizontally);

            var result = new ThreePointsLineModel(startPoint, endPoint, lineShape, startDotShape, endDotShape, middleDotShape)
            {
                LineShape =
                {
                    ExtendInfinitelyToRight = extendToInfinity,
                    LineParameters = lineParameters
                }
            };

            var color = lineParameters.Color;
            result.StartMarkerShape.Color = color;
            result.EndMarkerShape.Color = color;
            result.MiddleMarkerShape.Color = color;
            return result;
        }
        #endregion
        #endregion
    }
}
