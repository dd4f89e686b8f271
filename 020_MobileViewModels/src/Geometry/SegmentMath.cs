/*
 * Geometry tests on segments, each treated as a vector from its start point to its end point in
 * pixel coordinates. The tests are: whether two segments are parallel, whether they point the same
 * way, whether a point lies on one, its angle to the x axis, and whether it has collapsed to a
 * point. Comparisons allow an absolute slack of 0.0001 for rounding. The point test uses
 * LineMath's line-membership check and then bounds the point by the segment's box.
 */
namespace Mobile.ViewModels.Geometry
{
    using System;
    using Mobile.Domain.Drawings.Geometry;
    using Mobile.Domain.Geometry;

    public static class SegmentMath
    {
        private const double Epsilon = 0.0001;
        private const double RadToDeg = 180.0 / Math.PI;

        /// <summary>
        /// Compares only the direction vectors (end minus start), so two parallel segments lying on
        /// different lines also return true.
        /// </summary>
        public static bool AreSegmentsCollinear(
            ISegment<PixelCoordinates> segment1,
            ISegment<PixelCoordinates> segment2)
        {
            var v1X = segment1.EndPoint.X - segment1.StartPoint.X;
            var v2X = segment2.EndPoint.X - segment2.StartPoint.X;
            var v1Y = segment1.EndPoint.Y - segment1.StartPoint.Y;
            var v2Y = segment2.EndPoint.Y - segment2.StartPoint.Y;

            if (v1X != 0 && v2X != 0 && v1Y != 0 && v2Y != 0)
            {
                // With no zero component, the two axis ratios must match. For example, (2,4)
                // against (1,2) gives 2 - 2 = 0, which is true; (2,4) against (1,3) gives 2 -
                // 1.33, which is false.
                return Math.Abs(v1X / v2X - v1Y / v2Y) < Epsilon;
            }

            if (v1X == 0 && v2X == 0 && v1Y == 0 && v2Y == 0)
            {
                // Two zero-length segments count as collinear.
                return true;
            }

            // When some component is zero, segment2 is scaled by one axis ratio and both
            // components of segment1 must match. For example, (3,0) against (1,0) gives k = 3 with
            // residuals 0 and 0, which is true; (0,5) against (1,0) gives k = 0 and a Y residual
            // of 5, which is false.
            if (v2X != 0)
            {
                var coefficientOfSlope = v1X / v2X;
                return Math.Abs(v1X - coefficientOfSlope * v2X) < Epsilon &&
                       Math.Abs(v1Y - coefficientOfSlope * v2Y) < Epsilon;
            }

            if (v2Y != 0)
            {
                var coefficientOfSlope = v1Y / v2Y;
                return Math.Abs(v1X - coefficientOfSlope * v2X) < Epsilon &&
                       Math.Abs(v1Y - coefficientOfSlope * v2Y) < Epsilon;
            }

            // Reached only when segment2 has zero length. The ratio is then 0 and both residuals
            // are 0, so any non-zero segment1 passes.
            if (v1X != 0)
            {
                var coefficientOfSlope = v2X / v1X;
                return Math.Abs(v2X - coefficientOfSlope * v1X) < Epsilon && Math.Abs(v2Y - coefficientOfSlope * v1Y)
                                                                          < Epsilon;
            }

            if (v1Y != 0)
            {
                var coefficientOfSlope = v2Y / v1Y;
                return Math.Abs(v2X - coefficientOfSlope * v1X) < Epsilon && Math.Abs(v2Y - coefficientOfSlope * v1Y)
                                                                          < Epsilon;
            }

            return false;
        }

        /// <summary>
        /// A zero sign is counted as positive, so (0,-5) and (0,-2) both give the sign pair (1,-1)
        /// and go on to the collinearity test. Opposite vectors such as (2,0) and (-2,0) fail on
        /// the X sign.
        /// </summary>
        public static bool AreSameDirection(ISegment<PixelCoordinates> vector1, ISegment<PixelCoordinates> vector2)
        {
            var vector1SignX = Math.Sign(vector1.EndPoint.X - vector1.StartPoint.X);
            var vector2SignX = Math.Sign(vector2.EndPoint.X - vector2.StartPoint.X);
            var vector1SignY = Math.Sign(vector1.EndPoint.Y - vector1.StartPoint.Y);
            var vector2SignY = Math.Sign(vector2.EndPoint.Y - vector2.StartPoint.Y);

            vector1SignX = vector1SignX == 0 ? 1 : vector1SignX;
            vector2SignX = vector2SignX == 0 ? 1 : vector2SignX;
            vector1SignY = vector1SignY == 0 ? 1 : vector1SignY;
            vector2SignY = vector2SignY == 0 ? 1 : vector2SignY;

            return vector1SignX == vector2SignX && vector1SignY == vector2SignY &&
                   AreSegmentsCollinear(vector1, vector2);
        }

        /// <summary>
        /// The point must first satisfy the line equation within LineMath's tolerance. It must then
        /// fall inside the segment's bounding box padded by Epsilon, which limits it to the stretch
        /// between the endpoints.
        /// </summary>
        public static bool DoesPointBelongToVector(ISegment<PixelCoordinates> segment, PixelCoordinates point)
        {
            if (!LineMath.DoesPointBelongToLine(new Line(segment.StartPoint, segment.EndPoint), point))
            {
                return false;
            }

            return point.X >= Math.Min(segment.StartPoint.X, segment.EndPoint.X) - Epsilon &&
                   point.X <= Math.Max(segment.StartPoint.X, segment.EndPoint.X) + Epsilon &&
                   point.Y >= Math.Min(segment.StartPoint.Y, segment.EndPoint.Y) - Epsilon &&
                   point.Y <= Math.Max(segment.StartPoint.Y, segment.EndPoint.Y) + Epsilon;
        }

        /// <returns>Degrees between vector and horizontal axis</returns>
        public static double CalculateAngelBetweenVectorAndXAxis(ISegment<PixelCoordinates> segment)
        {
            // The result lies between -180 and 180. A segment running right and up on screen, such
            // as (0,0) to (10,-10), gives 45; a zero-length segment gives 0.
            var x = segment.EndPoint.X - segment.StartPoint.X;

            // in pixel coordinates System Y have opposite direction comparing with standard
            // Cartesian Coordinate System, so we need to invert it to get correct result
            return Math.Atan2(-(segment.EndPoint.Y - segment.StartPoint.Y), x) * RadToDeg;
        }

        public static bool IsDot(ISegment<PixelCoordinates> segment)
        {
            // Both coordinate differences must be under 0.0001, so segments that are nearly
            // zero-length also count as dots.
            return Math.Abs(segment.StartPoint.X - segment.EndPoint.X) < Epsilon &&
                   Math.Abs(segment.StartPoint.Y - segment.EndPoint.Y) < Epsilon;
        }
    }
}
