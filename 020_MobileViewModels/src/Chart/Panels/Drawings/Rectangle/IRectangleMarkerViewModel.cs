/*
 * A marker on a rectangle drawing that records which marker position it holds and can be updated
 * from pixel coordinates.
 */
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Panels.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Panels.Drawings.Rectangle
{
	public interface IRectangleMarkerViewModel : IMarkerViewModel
	{
		RectangleMarkerPosition RectangleMarkerPosition { get; set; }

		void UpdateFrom(PixelCoordinates pixelsCoordinates);
	}
}
