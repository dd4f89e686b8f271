/*
 * Creates the start copying popups. It covers success for a strategy provider, failure with an
 * optional error description, and tooltips for the amount, leverage mismatch and positions opening
 * immediately.
 */
using Mobile.Domain.Copy.StrategyProviders;
using Common.Domain.PopupNotifications;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.Notifications
{
	public interface IStartCopyingNotificationsFactory
	{
		IPopupNotification CreateCopyingStartedNotification(IStrategyProvider strategyProvider);
		IPopupNotification CreateCopyingNotStartedNotification(string? errorDescription);
		IPopupNotification CreateAmountTooltipNotification();
		IPopupNotification CreateLeveragesMismatchNotification();
		IPopupNotification CreatePositionsWillImmediatelyOpenNotification();
	}
}
