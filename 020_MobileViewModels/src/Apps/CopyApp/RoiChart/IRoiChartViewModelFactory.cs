/*
 * Creates ROI chart view models in two shapes, plain and with axes, for two sources: a follower,
 * or a strategy provider with a given ROI period. The follower methods take no period argument, so
 * the period used for followers is decided inside the implementation.
 */
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.Roi;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;

namespace  Mobile.ViewModels.Apps.CopyApp.RoiChart
{
	public interface IRoiChartViewModelFactory
	{
		IRoiChartViewModel CreateFollowerRoiChartViewModel(IFollower follower);
		IRoiChartWithAxesViewModel CreateFollowerRoiChartWithAxisViewModel(IFollower follower);

		IRoiChartViewModel CreateStrategyProviderRoiChartViewModel(IStrategyProvider strategyProvider, StrategyRoiPeriod strategyRoiPeriod);
		IRoiChartWithAxesViewModel CreateStrategyProviderRoiChartWithAxisViewModel(IStrategyProvider strategyProvider, StrategyRoiPeriod strategyRoiPeriod);
	}
}
