/*
 * Draws a line shape from its view model onto an Android canvas, and separately draws a highlight
 * aura around it when it is selected. Draw converts the view model's line parameters and strokes
 * either the finite segment or a ray to a precomputed end point. It then optionally adds angle and
 * text labels. DrawAura makes the same end point choice, so the aura covers what was stroked.
 */
using Android.Graphics;
using Mobile.Domain.Geometry;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Panels.Drawings.Shapes;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings
{
	public static class LineShapeDrawer
    {
	    public static void Draw(Canvas canvas, ILineShapeViewModel lineShapeViewModel)
	    {
		    if (!lineShapeViewModel.IsVisible)
			    return;

		    var segment = lineShapeViewModel.Segment;
		    var startCoordinates = segment.StartPoint;
		    var endCoordinates = segment.EndPoint;
		    var lineParameters = LineParametersConverter.Instance.Convert(lineShapeViewModel.LineParameters);
		    
		    // A ray starts at the segment start but ends at the view model's
		    // RayEndPixelCoordinates, not at the segment end.
		    if (lineShapeViewModel.ExtendToInfinity)
		        DrawRay(canvas, lineShapeViewModel, lineParameters, startCoordinates);
		    else
		        DrawTrendLine(canvas, lineParameters, startCoordinates, endCoordinates);

		    if (lineShapeViewModel.ShowAngle)
		    {
			    // Pixel Y grows downward, so a start below the end (for example start Y 300, end Y
			    // 100) gives a positive difference and counts as rising. The angle label is
			    // anchored at the segment end even when a ray was drawn.
			    var isGoingUp = startCoordinates.Y - endCoordinates.Y > 0;
			    canvas.DrawTextForVector(lineShapeViewModel.Angle, endCoordinates, isGoingUp, lineParameters);
		    }

		    if (lineShapeViewModel.ShowText)
			    canvas.DrawTextForLevelLine(startCoordinates, lineParameters, lineShapeViewModel.Text);
	    }

	    private static void DrawTrendLine(Canvas canvas, LineParameters lineParameters, PixelCoordinates startCoordinates, PixelCoordinates endCoordinates)
	    {
		    canvas.DrawStrokeLineForDrawing(startCoordinates, endCoordinates, lineParameters);
	    }

	    private static void DrawRay(Canvas canvas, ILineShapeViewModel lineShapeViewModel, LineParameters lineParameters, PixelCoordinates startCoordinates)
	    {
		    // With no computed ray end nothing is stroked, but Draw still goes on to the angle and
		    // text labels.
		    if (!lineShapeViewModel.RayEndPixelCoordinates.HasValue)
			    return;
		    
		    var endCoordinates = lineShapeViewModel.RayEndPixelCoordinates.Value;
		    canvas.DrawStrokeLineForDrawing(startCoordinates, endCoordinates, lineParameters);
	    }
	    
	    public static void DrawAura(Canvas canvas, Color color, ILineShapeViewModel lineShapeViewModel)
	    {
		    if (!lineShapeViewModel.IsVisible || !lineShapeViewModel.IsSelected)
			    return;
		    
		    var segment = lineShapeViewModel.Segment;
		    var startCoordinates = segment.StartPoint;
		    var endCoordinates = segment.EndPoint;

		    // Falls back to the segment end when a ray has no computed end, so the aura is still
		    // drawn even though the ray itself was skipped.
		    if (lineShapeViewModel.ExtendToInfinity && lineShapeViewModel.RayEndPixelCoordinates.HasValue)
		    {
			    endCoordinates = lineShapeViewModel.RayEndPixelCoordinates.Value;
		    }
		    
		    canvas.DrawAura(color, startCoordinates, endCoordinates, false);
	    }
    }
}
