/*
 * Builds the popups used by the stop-copying screen: four information tooltips and one result
 * popup after a stop request. Each tooltip pairs the shared Info title with its own localized
 * message. The result popup takes its title and template from the success or failure branch. Every
 * method delegates to the injected single-state popup factory, choosing CreateInformation or
 * CreateError. Popups are returned unshown, so the caller picks when and with what priority to
 * display them.
 */
using Common.Domain.PopupNotifications;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StopCopying.Notifications
{
    /// <summary>
    /// Single, with no per-screen state. Each call builds a new popup.
    /// </summary>
    [Export(InstanceKind.Single, "Copy", typeof(IStopCopyingNotificationsFactory))]
    public class StopCopyingNotificationsFactory : IStopCopyingNotificationsFactory
    {
        private readonly ISingleStatePopupNotificationFactory _popupNotificationFactory;

        public StopCopyingNotificationsFactory(ISingleStatePopupNotificationFactory popupNotificationFactory)
        {
            _popupNotificationFactory = popupNotificationFactory;
        }

        /// <summary>
        /// A false flag yields an error popup and a true flag an information popup; in both the
        /// provider name is the only argument formatted into the template.
        /// </summary>
        public IPopupNotification CreateResultNotification(bool isCopyingStoppedSuccessfully, string strategyProviderName)
        {
            if (!isCopyingStoppedSuccessfully)
                return CreateErrorResultNotification(strategyProviderName);

            return CreateSuccessResultNotification(strategyProviderName);
        }

        public IPopupNotification CreateEquityTooltipNotification()
        {
            string title = MobileStrings.Info;
            string message = MobileStrings.Copy_EquityInfoButton;

            // The four tooltip methods differ only in the message string.
            return _popupNotificationFactory.CreateInformation(title, message);
        }

        public IPopupNotification CreatePerformanceFeeTooltipNotification()
        {
            string title = MobileStrings.Info;
            string message = MobileStrings.Copy_PerformanceFeeInfoButton;

            return _popupNotificationFactory.CreateInformation(title, message);
        }

        public IPopupNotification CreateManagementFeeTooltipNotification()
        {
            string title = MobileStrings.Info;
            string message = MobileStrings.Copy_ManagementFeeInfoButton;

            return _popupNotificationFactory.CreateInformation(title, message);
        }

        public IPopupNotification CreateDeactivateEquityStopLossTooltipNotification()
        {
            string title = MobileStrings.Info;
            string message = MobileStrings.WhenYouStopFollowingAStrategyYourEquityStopLossWillBeRemoved;

            return _popupNotificationFactory.CreateInformation(title, message);
        }

        private IPopupNotification CreateErrorResultNotification(string strategyProviderName)
        {
            string title = MobileStrings.Copy_CannotStopCopyingTitle;
            // The provider name is the single format argument, so the template can only use index
            // 0; a null name formats as empty text.
            string message = string.Format(MobileStrings.Copy_CannotStopCopying_0_Template, strategyProviderName);

            return _popupNotificationFactory.CreateError(title, message);
        }

        private IPopupNotification CreateSuccessResultNotification(string strategyProviderName)
        {
            string title = MobileStrings.Copy_CopyingStoppedTitle;
            string message = string.Format(MobileStrings.Copy_CopyingStopped_0_Template, strategyProviderName);

            // Success is shown as information rather than as an error, with its own title.
            return _popupNotificationFactory.CreateInformation(title, message);
        }
    }
}
