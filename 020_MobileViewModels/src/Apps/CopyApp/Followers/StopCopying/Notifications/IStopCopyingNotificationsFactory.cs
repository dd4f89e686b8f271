/*
 * Creates the stop copying popups. The result popup comes from a success flag and an optional
 * provider name, and the parameterless tooltips cover equity, both fees and stop-loss
 * deactivation.
 */
using Common.Domain.PopupNotifications;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StopCopying.Notifications
{
	public interface IStopCopyingNotificationsFactory
	{
		IPopupNotification CreateResultNotification(
			bool isCopyingStoppedSuccessfully,
			string? strategyProviderName);
		IPopupNotification CreateEquityTooltipNotification();
		IPopupNotification CreatePerformanceFeeTooltipNotification();
		IPopupNotification CreateManagementFeeTooltipNotification();
		IPopupNotification CreateDeactivateEquityStopLossTooltipNotification();
	}
}
