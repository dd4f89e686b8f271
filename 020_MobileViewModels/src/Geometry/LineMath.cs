namespace Mobile.ViewModels.Geometry
{
    using System;
    using Mobile.Domain.Drawings.Geometry;
    using Mobile.Domain.Geometry;

    public static class LineMath
    {
        private const double Epsilon = 0.0001;

        /// <summary>
        /// True when the infinite line through lineSegment crosses boundarySegment within the
        /// segment's bounding box; the edges count as crossing.
        /// </summary>
        public static bool CalculateLineAndLineVectorCrossPoint(Segment lineSegment, Segment boundarySegment)
        {
            var crossPoint = CalculateLinesCrossPoint(new Line(lineSegment), new Line(boundarySegment));

            if (crossPoint == null)
            {
                return false;
            }

            var point = crossPoint.Value;
            // The box test allows Epsilon of slack, so a crossing off by rounding on a
            // horizontal or vertical boundary is still found.
            return point.X >= Math.Min(boundarySegment.StartPoint.X, boundarySegment.EndPoint.X) - Epsilon &&
                   point.X <= Math.Max(boundarySegment.StartPoint.X, boundarySegment.EndPoint.X) + Epsilon &&
                   point.Y >= Math.Min(boundarySegment.StartPoint.Y, boundarySegment.EndPoint.Y) - Epsilon &&
                   point.Y <= Math.Max(boundarySegment.StartPoint.Y, boundarySegment.EndPoint.Y) + Epsilon;
        }

        public static PixelCoordinates? CalculateLinesCrossPoint(Line line1, Line line2)
        {
            // Identical A and B mean the lines are parallel or the same line; both give no single
            // crossing point.
            if (line1.A == line2.A && line1.B == line2.B)
            {
                // It's parallel lines
                return null;
            }

            // This is the determinant from Cramer's rule, and zero also covers scaled parallels
            // such as A = 2, B = 4 against A = 1, B = 2.
            var delimiter = line1.A * line2.B - line2.A * line1.B;

            if (delimiter == 0)
            {
                return null;
            }

            var x = -(line1.C * line2.B - line2.C * line1.B) / delimiter;
            var y = -(line1.A * line2.C - line2.A * line1.C) / delimiter;

            return PixelCoordinates.Create(x, y);
        }

        public static double CalculateDistanceBetweenLineAndPoint(Line line, PixelCoordinates point)
        {
            // Divides by zero when A and B are both 0, which happens for a line built from two
            // equal points.
            return Math.Abs(line.A * point.X + line.B * point.Y + line.C) /
                   Math.Sqrt(line.A * line.A + line.B * line.B);
        }

        /// <summary>
        /// Returns the foot of the perpendicular from point to line. For the line y = 0 (A = 0, B =
        /// 1, C = 0) and the point (3,5), it gives (3,0).
        /// </summary>
        public static PixelCoordinates? CalculateLineAndPerpendicularCrossPoint(Line line, PixelCoordinates point)
        {
            var delimiter = line.A * line.A + line.B * line.B;

            // A line built from two equal points has no direction, so no projection exists.
            if (delimiter == 0)
            {
                return null;
            }

            var x = (line.B * (line.B * point.X - line.A * point.Y) - line.A * line.C) / delimiter;
            var y = (line.A * (-line.B * point.X + line.A * point.Y) - line.B * line.C) / delimiter;

            return PixelCoordinates.Create(x, y);
        }

        public static bool DoesPointBelongToLine(Line line, PixelCoordinates point)
        {
            // Some calculation inaccuracy (double can't store infinitely high accuracy) could give result for 
            // point that is very close to line but does not belong to line, in this case we can divide to smaller part
            // in goal to get exactly result we want.
            return Math.Abs(line.A * point.X + line.B * point.Y + line.C) < Epsilon;
        }
    }
}
