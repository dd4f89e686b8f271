/*
 * Creates the restart copying popups. It covers a failure with an optional error description, a
 * success for a given follower, and an insufficient funds notice.
 */
using Common.Domain.PopupNotifications;
using Mobile.Domain.Copy.Followers;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying.Notifications
{
	public interface IRestartCopyingNotificationFactory
	{
		IPopupNotification CreateCannotRestartCopyingNotification(string? errorDescription);

		IPopupNotification CreateCopyingRestartedNotification(IFollower follower);

		IPopupNotification CreateInsufficientFundsToRestartCopyingNotification();
	}
}
