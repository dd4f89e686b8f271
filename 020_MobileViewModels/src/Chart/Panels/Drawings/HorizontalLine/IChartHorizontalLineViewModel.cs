/*
 * Extends a chart drawing with a nullable, settable price and the panel context it belongs to.
 */
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Drawings.HorizontalLine
{
	public interface IChartHorizontalLineViewModel : IChartDrawingViewModel
	{
		double? Price { get; set; }
		
		IPanelContext PanelContext { get; }
	}
}
