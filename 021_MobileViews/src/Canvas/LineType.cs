/*
 * A value type that describes a line's stroke pattern as an array of pixel lengths, where a null
 * pattern means a solid line. Equality and hashing compare the array contents, not its reference,
 * so patterns that are built separately but hold the same lengths match.
 */
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Extensions;

namespace Mobile.Views.Canvas
{
    public struct LineType
    {
        /// <summary>
        /// These lengths are converted to pixels once, when the type is first used. The same array
        /// instance is returned by every Dot() call, so callers must not modify it.
        /// </summary>
        private static readonly float[] _dotPattern = {1.ToPixelsFloat(), 2.ToPixelsFloat()};

        private static readonly float[] _dashAndDotPattern =
        {
            6.ToPixelsFloat(), 6.ToPixelsFloat(), 2.ToPixelsFloat(), 6.ToPixelsFloat()
        };

        public float[] Pattern { get; private set; }

        /// <summary>
        /// Allocates a new two-entry pattern with equal lengths. For example, the default of 6 diu
        /// becomes the pixel value p and gives the pattern {p, p}.
        /// </summary>
        public static LineType Dash(float dashSizeInDiu = 6)
        {
            float dashSizeInPixels = dashSizeInDiu.ToPixels().ToFloat();
            return new LineType {Pattern = new[] {dashSizeInPixels, dashSizeInPixels}};
        }

        public static LineType Dot() => new LineType {Pattern = _dotPattern};

        public static LineType DashAndDot() => new LineType {Pattern = _dashAndDotPattern};
        /// <summary>
        /// The default struct has a null Pattern. It equals only another null-pattern LineType, and
        /// its hash code is 0.
        /// </summary>
        public static LineType Solid() => default;

        /// <summary>
        /// Two null patterns are equal, and a null pattern never equals a non-null one. Otherwise
        /// the lengths and then every element must match.
        /// </summary>
        private bool Equals(LineType other)
        {
            if (Pattern == null && other.Pattern == null)
            {
                return true;
            }

            if ((Pattern != null && other.Pattern == null) || (Pattern == null && other.Pattern != null))
            {
                return false;
            }

            var pattern = Pattern.NotNull();
            var otherPattern = other.Pattern.NotNull();
            if (pattern.Length != otherPattern.Length)
            {
                return false;
            }

            for (int i = 0; i < pattern.Length; i++)
            {
                if (pattern[i] != otherPattern[i])
                {
                    return false;
                }
            }

            return true;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            return obj is LineType type && Equals(type);
        }

        public override int GetHashCode()
        {
            if (Pattern == null)
            {
                return 0;
            }

            unchecked
            {
                // Starts at 1 and folds in each element in order. Wrap-around on overflow is
                // allowed by the unchecked block.
                int hashCode = 1;
                foreach (float i in Pattern)
                {
                    hashCode = (hashCode * 397) ^ i.GetHashCode();
                }
                
                return hashCode;
            }
        }
    }
}
