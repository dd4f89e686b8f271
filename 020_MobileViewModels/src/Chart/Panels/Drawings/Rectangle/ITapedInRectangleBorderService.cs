/*
 * Tells whether a touch point hits the border of a rectangle drawing, using the panel context.
 */
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Drawings.Rectangle
{
	public interface ITapedInRectangleBorderService
	{
		bool IsTapedInBorder(IChartRectangleViewModel chartRectangleViewModel, PixelCoordinates touchCoordinates, IPanelContext panelContext);
	}
}
