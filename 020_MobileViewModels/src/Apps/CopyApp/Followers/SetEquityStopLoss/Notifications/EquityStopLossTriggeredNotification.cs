/*
 * Information popup announcing that a follower's equity stop loss was triggered. The caption and
 * description are fixed once in the constructor from the provider name. Later changes to the
 * follower do not alter a notification that has already been built.
 */
using Common.Domain.PopupNotifications;
using Mobile.Domain.Copy.Followers;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.SetEquityStopLoss.Notifications
{
    public class EquityStopLossTriggeredNotification : SingleStatePopupNotificationBase, IEquityStopLossTriggeredNotification
    {
        public EquityStopLossTriggeredNotification(IFollower follower, IPopupNotificationService popupNotificationService)
            : base(popupNotificationService, PopupNotificationState.Information)
        {
            // The name is read once here. The stored Description keeps it even if the follower's
            // provider changes later.
            string providerName = follower.GetStrategyProviderName();
            Caption = Mobile.LocalizedStrings.MobileStrings.EquityStopLossTriggered;
            Description = string.Format(Mobile.LocalizedStrings.MobileStrings.TheEquityStopLossFor__0__StrategyWasTriggered, providerName);
        }

        /// <summary>
        /// Get-only overrides assigned in the constructor satisfy the abstract text members of the
        /// base popup.
        /// </summary>
        public override string Caption { get; }
        public override string Description { get; }
    }
}
