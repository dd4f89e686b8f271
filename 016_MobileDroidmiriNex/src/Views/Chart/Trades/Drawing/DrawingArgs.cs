/*
 * Drawing inputs for one item: canvas, x position, rounding rectangle and text paint, passed as a
 * value type.
 */
using Android.Graphics;


namespace Mobile.Droid.miriNex.Views.Chart.Trades.Drawing
{
	public struct DrawingArgs
	{
		public Canvas Canvas;
		public float X;
		public RectF2 RoundingRectangle;
		public Paint TextPaint;
	}
}
