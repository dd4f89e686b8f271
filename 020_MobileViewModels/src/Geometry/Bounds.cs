/*
 * Holds an immutable axis-aligned rectangle as left, top, right and bottom, together with width
 * and height. It is built either from edge coordinates or from a corner plus a size. Hit tests
 * accept points inside the rectangle grown by a tolerance on each side. Equality and hashing use
 * left, top, width and height, so values built in different ways compare equal when those four
 * match.
 */
namespace Mobile.ViewModels.Geometry
{
    using System;
    using Mobile.Domain.Geometry;

    public readonly struct Bounds
    {
        /// <summary>
        /// All six values are zero: a zero-size rectangle at the origin.
        /// </summary>
        public static readonly Bounds Empty = new Bounds(0, 0, 0, 0, 0, 0);

        private Bounds(double left, double top, double right, double bottom, double width, double height)
        {
            Left = left;
            Top = top;
            Width = width;
            Height = height;
            Right = right;
            Bottom = bottom;
        }

        public double Left { get; }
        public double Top { get; }
        public double Right { get; }
        public double Bottom { get; }
        public double Width { get; }
        public double Height { get; }

        /// <summary>
        /// Width is right minus left and height is bottom minus top, with a pair of negative and
        /// positive infinity giving positive infinity. No order is checked, so left 10 and right 4
        /// give width -6.
        /// </summary>
        public static Bounds CreateByRectCoordinates(double left, double top, double right, double bottom)
        {
            var width = left == double.NegativeInfinity && right == double.PositiveInfinity
                ? double.PositiveInfinity
                : right - left;

            var height = top == double.NegativeInfinity && bottom == double.PositiveInfinity
                ? double.PositiveInfinity
                : bottom - top;

            return new Bounds(left, top, right, bottom, width, height);
        }

        /// <summary>
        /// Rejects a negative, infinite or NaN size with ArgumentException, then derives right and
        /// bottom by adding. For example, left 5 and width 20 give right 25. Left and top
        /// themselves are not checked.
        /// </summary>
        public static Bounds CreateByCoordinateAndSize(double left, double top, double width, double height)
        {
            if (width < 0 || double.IsInfinity(width) || double.IsNaN(width))
            {
                throw new ArgumentException($"Width can't be below zero, infinity on NaN");
            }

            if (height < 0 || double.IsInfinity(height) || double.IsNaN(height))
            {
                throw new ArgumentException($"Height can't be below zero, infinity on NaN");
            }

            return new Bounds(left, top, left + width, top + height, width, height);
        }

        /// <summary>
        /// Inclusive test against the rectangle widened by the tolerance on every side. For left 0,
        /// right 100 and tolerance 2, any x from -2 to 102 passes. A negative tolerance shrinks the
        /// accepted area.
        /// </summary>
        public bool Contains(double x, double y, double errorDistanceInPixels = 0)
        {
            return x >= Left - errorDistanceInPixels
                && x <= Right + errorDistanceInPixels
                && y >= Top - errorDistanceInPixels
                && y <= Bottom + errorDistanceInPixels;
        }

        /// <summary>
        /// Same inclusive, tolerance-widened test as the overload above, reading X and Y from the
        /// point.
        /// </summary>
        public bool Contains(PixelCoordinates pixelCoordinates, double errorDistanceInPixels = 0)
        {
            return pixelCoordinates.X >= Left - errorDistanceInPixels
                && pixelCoordinates.X <= Right + errorDistanceInPixels
                && pixelCoordinates.Y >= Top - errorDistanceInPixels
                && pixelCoordinates.Y <= Bottom + errorDistanceInPixels;
        }

        /// <summary>
        /// Compares Left, Top, Width and Height with double.Equals, under which NaN equals NaN.
        /// Right and Bottom are not compared directly.
        /// </summary>
        public static bool Equals(Bounds bounds1, Bounds bounds2)
        {
            if (bounds1.Left.Equals(bounds2.Left))
            {
                if (bounds1.Top.Equals(bounds2.Top))
                {
                    if (bounds1.Width.Equals(bounds2.Width))
                    {
                        return bounds1.Height.Equals(bounds2.Height);
                    }
                }
            }

            return false;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj is Bounds bounds)
            {
                return Equals(this, bounds);
            }

            return false;
        }

        /// <summary>
        /// Combines the same four values that Equals compares, so equal values hash alike. The
        /// unchecked block lets the multiply by 397 wrap around on overflow instead of throwing in
        /// a checked context.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = Left.GetHashCode();
                hashCode = (hashCode * 397) ^ Top.GetHashCode();
                hashCode = (hashCode * 397) ^ Width.GetHashCode();
                hashCode = (hashCode * 397) ^ Height.GetHashCode();

                return hashCode;
            }
        }

        public static bool operator ==(Bounds bounds1, Bounds bounds2)
        {
            return Equals(bounds1, bounds2);
        }

        public static bool operator !=(Bounds bounds1, Bounds bounds2)
        {
            return !(bounds1 == bounds2);
        }
    }
}
