using System;

namespace Core.Framework.Extension.Chart
{
	/// <summary>
	/// A position in two dimensions; two points are equal when both coordinates are equal.
	/// </summary>
	public readonly struct Point : IEquatable<Point>
	{
		public Point (double x, double y)
		{
			X = x;
			Y = y;
		}

		public double X { get; }

		public double Y { get; }

		public bool Equals (Point other)
		{
			return X.Equals (other.X) && Y.Equals (other.Y);
		}

		public override bool Equals (object obj)
		{
			return obj is Point other && Equals (other);
		}

		public override int GetHashCode ()
		{
			return HashCode.Combine (X, Y);
		}

		public override string ToString ()
		{
			return $"({X}, {Y})";
		}
	}
}
