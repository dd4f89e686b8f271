namespace Mobile.ViewModels.Geometry
{
    using Mobile.Domain.Drawings.Geometry;
    using Mobile.Domain.Geometry;

    /// <summary>
    /// The general equation of a straight line
    /// (Ax + By + C = 0) describes any line in a Cartesian coordinate system, including an oblique, horizontal, or
    /// vertical one. To construct it, you need two points through which the line passes or through one point and the
    /// slope coefficient.
    /// </summary>
    public struct Line
    {
        /// <summary>
        /// Describes a line in the form Ax + By + C = 0 through two points.
        /// </summary>
        public Line(Segment segment)
            : this(segment.StartPoint, segment.EndPoint)
        {
        }

        public Line(PixelCoordinates startPoint, PixelCoordinates endPoint)
        {
            // Through (0,0) and (2,2): A = -2, B = 2, C = 0, so the line is -2x + 2y = 0. If the
            // points are equal, all three are 0.
            A = startPoint.Y - endPoint.Y;
            B = endPoint.X - startPoint.X;
            C = startPoint.X * endPoint.Y - startPoint.Y * endPoint.X;
        }

        public double A { get; }

        public double B { get; }

        public double C { get; }
    }
}
