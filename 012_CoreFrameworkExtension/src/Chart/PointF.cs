namespace Core.Framework.Extension.Chart
{
	/// <summary>
	/// A position in two dimensions in float pixels; the coordinates can be set in place, for
	/// example on an element of a point array.
	/// </summary>
	public struct PointF
	{
		public PointF (float x, float y)
		{
			X = x;
			Y = y;
		}

		public float X { get; set; }

		public float Y { get; set; }
	}
}
