/*
 * Creates the popups of the start-copying flow: the success and failure results, the amount
 * tooltip, and two informational tooltips about a leverage mismatch and about positions opening
 * immediately.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.Notifications
{
    using Common.Domain.PopupNotifications;
    using Mobile.Domain.Copy.StrategyProviders;

    public interface IStartCopyingNotificationsFactory
    {
        #region Methods

        IPopupNotification CreateCopyingStartedNotification(IStrategyProvider strategyProvider);

        IPopupNotification CreateCopyingNotStartedNotification(string errorDescription);

        IPopupNotification CreateAmountTooltipNotification();

        IPopupNotification CreateLeveragesMismatchNotification();

        IPopupNotification CreatePositionsWillImmediatelyOpenNotification();

        #endregion
    }
}
