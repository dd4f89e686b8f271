/*
 * Immutable screen-space points and offsets. Subtracting two points gives a PixelDelta, and adding
 * a delta to a point gives a point. So (10, 20) - (4, 5) is a delta of (6, 15), and (4, 5) plus
 * that delta is (10, 20) again.
 */
using System;
using System.Diagnostics;

namespace Mobile.Domain.Geometry
{
    [DebuggerDisplay("{" + nameof(X) + "}, {" + nameof(Y) + "}")]
    public readonly struct PixelCoordinates
    {
        private PixelCoordinates(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }
        public double Y { get; }

        public static PixelCoordinates Create(double x, double y) => new PixelCoordinates(x, y);

        public static PixelCoordinates operator +(PixelCoordinates leftPoint, PixelCoordinates rightPoint) =>
            new PixelCoordinates(leftPoint.X + rightPoint.X, leftPoint.Y + rightPoint.Y);

        public static PixelDelta operator -(PixelCoordinates leftPoint, PixelCoordinates rightPoint) =>
            new PixelDelta(leftPoint.X - rightPoint.X, leftPoint.Y - rightPoint.Y);

        public static PixelCoordinates operator +(PixelCoordinates leftPoint, PixelDelta pixelDelta) =>
            new PixelCoordinates(leftPoint.X + pixelDelta.DeltaX, leftPoint.Y + pixelDelta.DeltaY);

        /// <summary>
        /// Scales both axes, so (a + b) / 2 gives the midpoint of two points. Dividing by zero
        /// follows double rules and yields infinities or NaN.
        /// </summary>
        public static PixelCoordinates operator /(PixelCoordinates point, double number) =>
            new PixelCoordinates(point.X / number, point.Y / number);

        /// <summary>
        /// Uses double.Equals, which treats NaN as equal to NaN, so == also reports two NaN points
        /// as equal.
        /// </summary>
        private bool Equals(PixelCoordinates other) => X.Equals(other.X) && Y.Equals(other.Y);

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            
            return obj is PixelCoordinates @object && Equals(@object);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Combines both axes with the 397 multiplier. unchecked lets the product wrap
                // instead of throwing.
                return (X.GetHashCode() * 397) ^ Y.GetHashCode();
            }
        }

        public static bool operator ==(PixelCoordinates left, PixelCoordinates right) => left.Equals(right);

        public static bool operator !=(PixelCoordinates left, PixelCoordinates right) => !left.Equals(right);
    }

    /// <summary>
    /// The difference between two PixelCoordinates. It has no operators of its own and is added to
    /// a point only through the PixelCoordinates + operator.
    /// </summary>
    public readonly struct PixelDelta
    {
        public PixelDelta(double deltaX, double deltaY)
        {
            DeltaX = deltaX;
            DeltaY = deltaY;
        }

        public double DeltaX { get; }
        public double DeltaY { get; }

        public static PixelDelta Make(double deltaX, double deltaY) => new PixelDelta(deltaX, deltaY);
    }
}
