/*
 * Holds the four side lengths of a frame, built from explicit sides, one uniform value, an
 * implicit conversion from a double or a space-separated string, or an internal copy that can
 * clamp negatives to zero. Equality compares side by side and treats two NaN sides as equal, which
 * plain double comparison does not, and Equals routes through the same operator.
 */
using System;
using System.Linq;

namespace dorlaTor.API
{
    /// <summary>
    ///     Represents the thickness of a frame around a rectangle. 
    /// </summary>
    public struct Thickness
    {
        /// <summary>
        /// Arguments run left, top, right, bottom, unlike the order the properties are declared in.
        /// </summary>
        public Thickness(double left, double top, double right, double bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public Thickness(double uniformLength) : this(uniformLength, uniformLength, uniformLength, uniformLength)
        {
        }

        /// <summary>
        /// With allowNegative false each negative side becomes 0, e.g. (-5, 3, -1, 2) becomes (0,
        /// 3, 0, 2); with true the sides are copied unchanged.
        /// </summary>
        internal Thickness(Thickness baseThickness, bool allowNegative = false)
        {
            Left = ChangeToZeroIfNeeded(baseThickness.Left, allowNegative);
            Top = ChangeToZeroIfNeeded(baseThickness.Top, allowNegative);
            Right = ChangeToZeroIfNeeded(baseThickness.Right, allowNegative);
            Bottom = ChangeToZeroIfNeeded(baseThickness.Bottom, allowNegative);
        }

        /// <summary>
        /// Settable properties on a struct change only the copy they are called on.
        /// </summary>
        public double Top { get; set; }
        public double Left { get; set; }
        public double Bottom { get; set; }
        public double Right { get; set; }

        public override int GetHashCode()
        {
            return Left.GetHashCode() ^ Top.GetHashCode() ^ Right.GetHashCode() ^ Bottom.GetHashCode();
        }

        /// <summary>
        /// Uses the == operator, so the NaN rule applies here as well.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is Thickness)
            {
                var value = (Thickness)obj;
                return this == value;
            }

            return false;
        }

        public static implicit operator Thickness(double uniform)
        {
            return new Thickness(uniform);
        }

        /// <summary>
        ///     This implicit cast allows you to use simple strings to represent the thickness of Thickness types like "10 2 3 1"
        /// </summary>
        public static implicit operator Thickness(string thickness)
        {
            // Null, empty or whitespace-only input, or any token that fails to parse as a double,
            // gives all zeros instead of throwing.
            double left = 0, top = 0, right = 0, bottom = 0;

            if (thickness == null)
            {
                return new Thickness(left, top, right, bottom);
            }

            // Only spaces separate values, and runs of spaces produce no empty tokens.
            var options = thickness.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            if (options.Length == 0 || options.Any(optionStr => !double.TryParse(optionStr, out _)))
            {
                return new Thickness(left, top, right, bottom);
            }

            // More than four tokens match no case, so the result stays all zeros.
            switch (options.Length)
            {
                case 1:
                {
                    // These Parse calls repeat the TryParse check above and so cannot fail.
                    left = double.Parse(options[0]);
                    top = double.Parse(options[0]);
                    right = double.Parse(options[0]);
                    bottom = double.Parse(options[0]);
                    break;
                }
                // "10 2" gives left = right = 10 and top = bottom = 2.
                case 2:
                {
                    left = double.Parse(options[0]);
                    top = double.Parse(options[1]);
                    right = double.Parse(options[0]);
                    bottom = double.Parse(options[1]);
                    break;
                }
                // "1 2 3" gives left 1, top 2, right 3 and reuses the second value for bottom, 2.
                case 3:
                {
                    left = double.Parse(options[0]);
                    top = double.Parse(options[1]);
                    right = double.Parse(options[2]);
                    bottom = double.Parse(options[1]);
                    break;
                }
                // "10 2 3 1" maps in order to left 10, top 2, right 3, bottom 1.
                case 4:
                {
                    left = double.Parse(options[0]);
                    top = double.Parse(options[1]);
                    right = double.Parse(options[2]);
                    bottom = double.Parse(options[3]);
                    break;
                }
            }

            return new Thickness(left, top, right, bottom);
        }

        public static bool operator ==(Thickness t1, Thickness t2)
        {
            return IsEqual(t1.Left, t2.Left) && IsEqual(t1.Top, t2.Top) && IsEqual(t1.Right, t2.Right) &&
                   IsEqual(t1.Bottom, t2.Bottom);
        }

        public static bool operator !=(Thickness t1, Thickness t2)
        {
            return !(t1 == t2);
        }

        private static double ChangeToZeroIfNeeded(double value, bool allowNegative)
        {
            if (!allowNegative)
            {
                return Math.Max(0, value);
            }

            return value;
        }

        /// <summary>
        /// NaN never equals NaN under ==, so two NaN sides need this explicit check to compare
        /// equal.
        /// </summary>
        private static bool IsEqual(double t1Value, double t2Value)
        {
            if (double.IsNaN(t1Value) && double.IsNaN(t2Value))
            {
                return true;
            }

            return t1Value == t2Value;
        }
    }
}
