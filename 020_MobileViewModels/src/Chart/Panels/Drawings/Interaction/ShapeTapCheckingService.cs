/*
 * Decides whether a pixel point counts as a tap on a drawing's shape. Line shapes are hit when the
 * point lies within the tolerance of the line and its perpendicular foot falls on the segment, or
 * on the ray from the start point when the line extends to infinity. Markers are hit when the
 * point lies within the tolerance of the marker's position. Any other shape type raises an
 * exception.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Geometry;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Panels.Drawings.Shapes;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Geometry;

namespace Mobile.ViewModels.Chart.Panels.Drawings.Interaction
{
    [Export(InstanceKind.Single, "Chart", typeof(IShapeTapCheckingService))]
    public class ShapeTapCheckingService : IShapeTapCheckingService
    {
        /// <summary>
        /// Tap radius before ToPixels converts it; line and marker checks both use the converted
        /// value.
        /// </summary>
        private const double TapCheckingTolerance = 20;

        public bool IsTapped(IShapeViewModel shapeViewModel, PixelCoordinates coordinates)
        {
            switch (shapeViewModel)
            {
                case ILineShapeViewModel lineShapeViewModel:
                    return IsLineTapped(lineShapeViewModel, coordinates);
                case IMarkerViewModel markerViewModel:
                    return IsMarkerTapped(markerViewModel.PointCoordinates, coordinates);
                default:
                    // Only line and marker view models are supported; any other shape type makes
                    // hit testing throw instead of returning false.
                    throw new ArgumentOutOfRangeException();
            }
        }

        private bool IsLineTapped(ILineShapeViewModel lineShapeViewModel, PixelCoordinates coordinates)
        {
            var startPoint = lineShapeViewModel.Segment.StartPoint;
            var endPoint = lineShapeViewModel.Segment.EndPoint;
            var segment = new Segment(startPoint, endPoint);

            var line = new Line(segment.StartPoint, segment.EndPoint);

            // First rejects points too far from the infinite line through the two endpoints; the
            // checks below then only decide whether the foot of the perpendicular lies within the
            // drawn part.
            if (LineMath.CalculateDistanceBetweenLineAndPoint(line, coordinates) >
                TapCheckingTolerance.ToPixels())
            {
                return false;
            }

            var centerPoint = LineMath.CalculateLineAndPerpendicularCrossPoint(line, coordinates);

            // When no crossing point can be computed the shape counts as not tapped.
            if (centerPoint == null)
            {
                return false;
            }

            var perpendicularSegment = new Segment(segment.StartPoint, centerPoint.Value);

            // For segment (0,0)-(100,0), a tap at (150,5) has its foot at (150,0): a plain segment
            // rejects it because the foot lies past the end, while an infinite line accepts it
            // because start-to-foot points the same way as start-to-end. A tap at (-30,5) fails in
            // both cases.
            return lineShapeViewModel.ExtendToInfinity ? SegmentMath.AreSameDirection(segment, perpendicularSegment) : SegmentMath.DoesPointBelongToVector(segment,centerPoint.Value);
        }

        private bool IsMarkerTapped(PixelCoordinates? pointPixelCoordinates, PixelCoordinates pixelCoordinates)
        {
            // A marker with no pixel position cannot be hit.
            if (pointPixelCoordinates == null)
            {
                return false;
            }

            var distance = CalculateDistance(pixelCoordinates, pointPixelCoordinates.Value);

            // Inclusive: a point exactly at the tolerance still counts. For example, a marker at
            // (10,10) and a tap at (13,14) are 5 apart.
            return distance <= TapCheckingTolerance.ToPixels();
        }

        private static double CalculateDistance(PixelCoordinates firstCoordinate, PixelCoordinates secondCoordinate)
        {
            // Plain Euclidean distance, sqrt(dx² + dy²).
            return Math.Sqrt(Math.Pow(secondCoordinate.X - firstCoordinate.X, 2) +
                             Math.Pow(secondCoordinate.Y - firstCoordinate.Y, 2));
        }
    }
}
