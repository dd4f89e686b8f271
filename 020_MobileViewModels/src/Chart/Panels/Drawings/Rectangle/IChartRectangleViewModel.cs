/*
 * Rectangle drawing view model. It has domain points for the top-left and bottom-right corners and
 * fill and opacity settings. Its markers are repositioned from computed marker coordinates.
 */
using System.Collections.Generic;
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Panels.Drawings.Rectangle
{
	public interface IChartRectangleViewModel : IChartDrawingViewModel
	{
		IEnumerable<IRectangleMarkerViewModel> Markers { get; }
		bool FillAreaWithColor { get; }
		
		int OpacityPercent { get; }
		
		IPoint TopLeftPoint { get; }
		
		IPoint BottomRightPoint { get; }
		
		void UpdateMarkers(RectangleMarkersCoordinates rectangleMarkersCoordinates);

		bool IsRectangleNotReady();

		void UpdateDomainRectangle(IPoint topLeftPoint, IPoint bottomRightPoint);
	}
}
