/*
 * Chart item that draws itself from DrawingArgs, reports an optional minimum height and width, and
 * returns a version of itself with resources applied.
 */
using Android.Content.Res;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Drawing
{
	public interface IDrawableItem
	{
		float? MinHeight { get; }

		float? Width { get; }

		void Draw(DrawingArgs args);

		IDrawableItem ApplyResources(Resources resources);
	}
}
