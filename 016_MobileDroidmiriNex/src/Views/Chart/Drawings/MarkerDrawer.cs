/*
 * Draws a chart marker's anchor point and, depending on its aura mode, a highlight aura centred on
 * that single point; both methods do nothing when the marker has no point coordinates.
 */
using Android.Graphics;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Panels.Drawings.Shapes;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings
{
	public static class MarkerDrawer
	{
		public static void DrawAura(Canvas canvas, Color color, IMarkerViewModel markerViewModel)
		{
			if (markerViewModel.AuraMode == AuraMode.None)
				return;

			if (!markerViewModel.PointCoordinates.HasValue)
				return;
			
			// Always mode is passed as the preview flag; any other mode that is not None draws the
			// non-preview aura.
			var forPreview = markerViewModel.AuraMode == AuraMode.Always;
			canvas.DrawAura(color, markerViewModel.PointCoordinates.Value, markerViewModel.PointCoordinates.Value, forPreview);
		}
		
		public static void Draw(Canvas canvas, IMarkerViewModel markerViewModel)
		{
			if (!markerViewModel.PointCoordinates.HasValue)
				return;
			
			canvas.DrawAnchorPoint(markerViewModel.PointCoordinates.Value);
		}
	}
}
