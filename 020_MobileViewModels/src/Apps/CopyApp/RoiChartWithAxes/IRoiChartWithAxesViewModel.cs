/*
 * Extends the ROI chart view model with X and Y axis models and with separate minimum and maximum
 * extremum view models.
 */
using Mobile.ViewModels.Apps.CopyApp.RoiChart;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes
{
	public interface IRoiChartWithAxesViewModel : IRoiChartViewModel
	{
		IAxisYViewModel AxisYViewModel { get; }
		IAxisXViewModel AxisXViewModel { get; }

		IRoiExtremumViewModel MinimumExtremumViewModel { get; }
		IRoiExtremumViewModel MaximumExtremumViewModel { get; }
	}
}
