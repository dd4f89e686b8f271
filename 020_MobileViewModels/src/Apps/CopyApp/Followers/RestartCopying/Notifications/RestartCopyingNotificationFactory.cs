/*
 * Builds the popup notifications used when restarting copying. Two are errors sharing the
 * cannot-start title: one takes a caller-supplied description and the other uses fixed
 * insufficient-funds text. The third is an information popup confirming the restart. The factory
 * only creates these through the single-state popup factory, and showing them is left to the
 * caller.
 */
using Core.Container.Attributes;
using Common.Domain.PopupNotifications;
using Mobile.Domain.Copy.Followers;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying.Notifications
{
    [Export(InstanceKind.Single, "Copy", typeof(IRestartCopyingNotificationFactory))]
    public class RestartCopyingNotificationFactory : IRestartCopyingNotificationFactory
    {
        private readonly ISingleStatePopupNotificationFactory _popupNotificationFactory;

        public RestartCopyingNotificationFactory(ISingleStatePopupNotificationFactory popupNotificationFactory)
        {
            _popupNotificationFactory = popupNotificationFactory;
        }

        public IPopupNotification CreateCannotRestartCopyingNotification(string errorDescription)
        {
            return _popupNotificationFactory.CreateError(MobileStrings.Copy_CannotStartCopying, errorDescription);
        }

        public IPopupNotification CreateCopyingRestartedNotification(IFollower follower)
        {
            // The success text inserts the strategy provider's name into the localized format
            // string. The name comes from the follower through an extension method.
            var strategyProviderName = follower.GetStrategyProviderName();
            var description = string.Format(MobileStrings.Copy_YouHaveSuccessfullyStartedCopying_0_Strategy, strategyProviderName);

            return _popupNotificationFactory.CreateInformation(MobileStrings.Copy_CopyingStarted, description);
        }

        public IPopupNotification CreateInsufficientFundsToRestartCopyingNotification()
        {
            return _popupNotificationFactory.CreateError(MobileStrings.Copy_CannotStartCopying, MobileStrings.Copy_InsufficientFundsToRestartCopying);
        }
    }
}
