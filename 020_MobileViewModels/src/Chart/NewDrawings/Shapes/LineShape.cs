/*
 * A line between two pixel endpoints that can be flagged to extend without end past its start
 * (left) or past its end (right). Its center, bounding box and tap test are all derived on demand
 * from the endpoints and the two flags. The bounding box opens to infinity on the side of each
 * extended end, so a coarse box check before IsTapped does not reject points on the extension.
 * IsTapped does the exact test: perpendicular distance first, then whether the foot of the
 * perpendicular falls on the allowed part of the line.
 */
using Mobile.Domain.Chart;
using Core.Framework.Extension.System;
using Mobile.Domain.Drawings.Geometry;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Geometry;

namespace Mobile.ViewModels.Chart.NewDrawings.Shapes
{
	public class LineShape : ILineShape
	{
        #region Constructors

        /// <summary>
        /// Parameters start at LineParameters.Default, so a shape is drawable before any style is
        /// applied.
        /// </summary>
        public LineShape(ShapeMovingInteractionKind movingInteractionKind = ShapeMovingInteractionKind.None)
        {
            MovingInteractionKind = movingInteractionKind;
            LineParameters = LineParameters.Default;
        }

        /// <summary>
        /// Chains to the other constructor, so the defaults are set before the endpoints.
        /// </summary>
        public LineShape(PixelCoordinates startPoint, PixelCoordinates endPoint,
            ShapeMovingInteractionKind movingInteractionKind = ShapeMovingInteractionKind.None) : this(movingInteractionKind)
        {
            StartPixelCoordinates = startPoint;
            EndPixelCoordinates = endPoint;
        }

        #endregion

        #region Properties
        #region ILineShape

        public PixelCoordinates StartPixelCoordinates { get; set; }

        public PixelCoordinates EndPixelCoordinates { get; set; }

        public bool ExtendInfinitelyToLeft { get; set; }

        public bool ExtendInfinitelyToRight { get; set; }

        #endregion
        #region IRenderingShape

        public ShapeMovingInteractionKind MovingInteractionKind { get; }

        #endregion
        #region IShape

        /// <summary>
        /// The midpoint of the endpoints. Line and middle-marker drags measure their offset from
        /// this value.
        /// </summary>
        public PixelCoordinates CenterPixelCoordinates =>
            PixelCoordinates.Create(
                (StartPixelCoordinates.X + EndPixelCoordinates.X) / 2,
                (StartPixelCoordinates.Y + EndPixelCoordinates.Y) / 2);

        /// <summary>
        /// Normalizes the endpoints into a min/max box, then pushes the sides toward each extended
        /// end out to infinity. For start (10,50) and end (30,20), the box is x 10..30, y 20..50.
        /// With right extension, xMax becomes +∞ and yMin becomes -∞, because the end has the
        /// larger X and the smaller Y. Equal coordinates count as "start smaller".
        /// </summary>
        public Bounds Boundary
        {
            get
            {
                var firstXIsSmaller = StartPixelCoordinates.X <= EndPixelCoordinates.X;
                var firstYIsSmaller = StartPixelCoordinates.Y <= EndPixelCoordinates.Y;

                var xMin = firstXIsSmaller ? StartPixelCoordinates.X : EndPixelCoordinates.X;
                var xMax = firstXIsSmaller ? EndPixelCoordinates.X : StartPixelCoordinates.X;
                var yMin = firstYIsSmaller ? StartPixelCoordinates.Y : EndPixelCoordinates.Y;
                var yMax = firstYIsSmaller ? EndPixelCoordinates.Y : StartPixelCoordinates.Y;

                if (ExtendInfinitelyToRight)
                {
                    if (firstXIsSmaller)
                    {
                        xMax = double.PositiveInfinity;
                    }
                    else
                    {
                        xMin = double.NegativeInfinity;
                    }

                    if (firstYIsSmaller)
                    {
                        yMax = double.PositiveInfinity;
                    }
                    else
                    {
                        yMin = double.NegativeInfinity;
                    }
                }

                // Left extension opens the box on the start point's side of each axis, the mirror
                // of the right-extension branch.
                if (ExtendInfinitelyToLeft)
                {
                    if (firstXIsSmaller)
                    {
                        xMin = double.NegativeInfinity;
                    }
                    else
                    {
                        xMax = double.PositiveInfinity;
                    }

                    if (firstYIsSmaller)
                    {
                        yMin = double.NegativeInfinity;
                    }
                    else
                    {
                        yMax = double.PositiveInfinity;
                    }
                }

                return Bounds.CreateByRectCoordinates(xMin, yMin, xMax, yMax);
            }
        }

        #endregion
        #region ILineShape

        public LineParameters LineParameters { get; set; }

        #endregion
        #endregion

        #region ILineShape

        /// <summary>
        /// Rejects the point if its distance to the infinite line exceeds the tolerance, which
        /// defaults to 0. It also returns false if no perpendicular foot is found. With both flags
        /// set, any point near the line counts. With neither, the foot must lie on the segment.
        /// With right only, the foot must lie in the start-to-end direction from the start. With
        /// left only, it must lie against that direction from the end.
        /// </summary>
        public bool IsTapped(PixelCoordinates coordinates, double errorDistanceInPixels = 0)
        {
            var segment = new Segment(StartPixelCoordinates, EndPixelCoordinates);
            var line = new Line(segment.StartPoint, segment.EndPoint);
            var distanceFromLineToPoint = LineMath.CalculateDistanceBetweenLineAndPoint(line, coordinates);
            if (distanceFromLineToPoint > errorDistanceInPixels)
            {
                return false;
            }

            var perpendicularCrossPoint = LineMath.CalculateLineAndPerpendicularCrossPoint(line, coordinates);
            if (!perpendicularCrossPoint.HasValue)
            {
                return false;
            }

            if (ExtendInfinitelyToLeft && ExtendInfinitelyToRight)
            {
                return true;
            }

            if (!ExtendInfinitelyToLeft && !ExtendInfinitelyToRight)
            {
                return SegmentMath.DoesPointBelongToVector(segment, perpendicularCrossPoint.Value);
            }

            if (ExtendInfinitelyToRight)
            {
                var perpendicularSegment = new Segment(segment.StartPoint, perpendicularCrossPoint.Value);
                return SegmentMath.AreSameDirection(segment, perpendicularSegment);
            }

            if (ExtendInfinitelyToLeft)
            {
                var perpendicularSegment = new Segment(segment.EndPoint, perpendicularCrossPoint.Value);
                return !SegmentMath.AreSameDirection(segment, perpendicularSegment);
            }

            return false;
        }
        #endregion
	}
}
