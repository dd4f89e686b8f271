/*
 * Marker shape with optional pixel coordinates and an aura mode; both can be set.
 */
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Panels.Drawings.Shapes
{
	public interface IMarkerViewModel : IShapeViewModel
	{
		PixelCoordinates? PointCoordinates { get; set; }
	
		AuraMode AuraMode { get; set; }
	}
}
