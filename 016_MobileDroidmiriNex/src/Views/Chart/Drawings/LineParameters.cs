/*
 * Bundles an Android color, a stroke width in pixels and a line style into a value type that chart
 * drawings use to build stroke paints.
 */
using Android.Graphics;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings
{
	public struct LineParameters
	{
		public LineParameters(Color color, float widthInPixels, float dash = 0)
		{
			Color = color;
			WidthInPixels = widthInPixels;

			// A dash of exactly zero (the default) selects a solid line; any other value, such as
			// 4, is passed to Dash.
			LineType = dash == 0 ? Mobile.Views.Canvas.LineType.Solid() : Mobile.Views.Canvas.LineType.Dash(dash);
		}

		public static LineParameters CreateDotDash(Color color, float width) =>
			new LineParameters
			{
				Color = color,
				WidthInPixels = width,
				LineType = Mobile.Views.Canvas.LineType.DashAndDot(),
			};

		public Color Color { get; set; }
		public float WidthInPixels { get; private set; }
		public LineType LineType { get; private set; }
	}
}
