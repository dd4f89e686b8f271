/*
 * Full-screen stop copying screen. It exposes an ROI chart, the provider title, equity and fee
 * strings, a stop-loss deactivation warning flag and tooltip commands. An asynchronous command
 * stops the copying. Unlike the remove funds screen, the warning flag here is a plain bool rather
 * than a value source.
 */
using Mobile.Domain.Copy.Followers;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StopCopying
{
	public interface IStopCopyingViewModel : IFullScreenViewModel
	{
		bool IsInitialized { get; }
		IRoiChartViewModel ChartViewModel { get; }
		IStrategyProviderTitleViewModel StrategyProviderTitleViewModel { get; }
		string EquityString { get; }
		string PerformanceFeeString { get; }
		string ManagementFeeString { get; }
		bool IsWarningMessageDeactivateStopLossVisible { get; }

		IMobileCommand OpenEquityTooltipCommand { get; }
		IMobileCommand OpenPerformanceFeeTooltipCommand { get; }
		IMobileCommand OpenManagementFeeTooltipCommand { get; }
		IAsyncMobileCommand StopCopyingCommand { get; }
		IMobileCommand OpenWarningAboutDeactivateEquityStopLossTooltipCommand { get; }
	}
}
