/*
 * Turns line parameters into an Android stroke paint by asking the shared paint cache for an
 * immutable paint that matches the color, width, line style and antialias flag.
 */
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings
{
	public static class LineParametersExtensions
    {
	    public static Android.Graphics.Paint CreateLinePaint(this LineParameters lineParameters, bool needAntiAlias = false) => 
		    PaintCache.Instance.GetImmutableStrokePaint(lineParameters.Color, lineParameters.WidthInPixels, lineParameters.LineType, needAntiAlias);
    }
}
