/*
 * Decides whether the pixel coordinates of a tap fall on a given shape view model.
 */
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Panels.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Panels.Drawings.Interaction
{
	public interface IShapeTapCheckingService
	{
		bool IsTapped(IShapeViewModel shapeViewModel, PixelCoordinates coordinates);
	}
}
