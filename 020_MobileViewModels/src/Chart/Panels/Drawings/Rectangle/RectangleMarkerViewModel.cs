/*
 * Rectangle marker view model that records which of the nine handle positions it occupies and can
 * move its point to new pixel coordinates.
 */
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Panels.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Panels.Drawings.Rectangle
{
    public class RectangleMarkerViewModel : MarkerViewModel, IRectangleMarkerViewModel
    {
        public RectangleMarkerPosition RectangleMarkerPosition { get; set; }

        public void UpdateFrom(PixelCoordinates pixelsCoordinates)
        {
            PointCoordinates = pixelsCoordinates;
        }
    }
}
