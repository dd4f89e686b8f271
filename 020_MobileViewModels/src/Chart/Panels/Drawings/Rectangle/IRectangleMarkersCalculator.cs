/*
 * Computes the coordinates of the rectangle markers in three ways. It can work from the grid
 * area's size or from the two corner pixel positions. It can also move one marker, named by its
 * position, by a pixel delta from the current corners.
 */
using Mobile.Domain.Geometry;
using Mobile.ViewModels.MvcAbstractions;

namespace Mobile.ViewModels.Chart.Panels.Drawings.Rectangle
{
	public interface IRectangleMarkersCalculator
	{
		RectangleMarkersCoordinates GetFromGridArea(IViewWithSize gridArea);

		RectangleMarkersCoordinates GetFromPoints(PixelCoordinates topLeftPixelCoordinates,
			PixelCoordinates bottomRightPixelCoordinates);

		RectangleMarkersCoordinates GetMoved(PixelDelta pixelDelta,
			PixelCoordinates topLeftPixelCoordinates,
			PixelCoordinates bottomRightPixelCoordinates,
			RectangleMarkerPosition rectangleMarkerPosition);
	}
}
