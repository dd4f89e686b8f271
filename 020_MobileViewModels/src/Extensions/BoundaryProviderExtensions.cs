/*
 * Tests whether a pixel segment lies fully inside the area framed by four boundary lines by
 * comparing the segment's extreme coordinates with each boundary's start point.
 */
using System;
using Mobile.Domain.Drawings.Geometry;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Extensions
{
    public static class BoundaryProviderExtensions
    {
        public static bool SegmentInsideScreen(
            this IBoundaryProvider boundaryProvider,
            ISegment<PixelCoordinates> segment)
        {
            // Y grows downward here: the top must be at or above the smaller Y and the bottom at
            // or below the larger. Example: with top 0 and bottom 100, a segment at Y 10 and 120
            // fails the bottom test.
            var topResult = boundaryProvider.Top.StartPoint.Y <=
                Math.Min(segment.StartPoint.Y, segment.EndPoint.Y);

            var botResult = boundaryProvider.Bottom.StartPoint.Y >=
                Math.Max(segment.StartPoint.Y, segment.EndPoint.Y);

            var rightResult = boundaryProvider.Right.StartPoint.X >=
                Math.Max(segment.StartPoint.X, segment.EndPoint.X);

            var leftResult = boundaryProvider.Left.StartPoint.X <=
                Math.Min(segment.StartPoint.X, segment.EndPoint.X);

            // The edges are inclusive, so a segment touching a boundary still counts as inside.
            return topResult && botResult && rightResult && leftResult;
        }
    }
}
