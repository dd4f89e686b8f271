/*
 * Translates notification kinds between the protobuf enum used on the wire and the domain email
 * alert enum, in both directions. The two switches mirror each other: each of the twenty named
 * protobuf values pairs with exactly one domain value and back. A value translated one way and
 * then the other therefore comes back unchanged. Values outside those pairs are handled
 * differently in each direction: inbound they become Unknown directly, while outbound they go
 * through the shared unknown-enum helper with NONE as the fallback.
 */
using Common.Domain.CId.Account;
using Common.Infrastructure.Services;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Translators
{
    /// <summary>
    /// Adding a notification kind means adding a case to both switches; otherwise one direction
    /// falls into its default branch while the other still maps it.
    /// </summary>
    public static class ProtoCHNotificationEventTypeExtensions
    {
        #region Public methods

        /// <summary>
        /// Maps a protobuf notification type to its domain alert with a plain switch; for example,
        /// NOTIFICATION_STOP_LOSS_ORDER_FILLED yields StopLossHit. No case throws, so every input
        /// produces some domain value.
        /// </summary>
        public static EmailAlertType ToDomainEventType(this ProtoCHNotificationType protoEventType)
        {
            switch (protoEventType)
            {
                case ProtoCHNotificationType.NOTIFICATION_TAKE_PROFIT_ORDER_FILLED:
                    return EmailAlertType.TakeProfitHit;
                case ProtoCHNotificationType.NOTIFICATION_STOP_LOSS_ORDER_FILLED:
                    return EmailAlertType.StopLossHit;
                case ProtoCHNotificationType.NOTIFICATION_PENDING_ORDER_FILLED:
                    return EmailAlertType.PendingOrderFilled;
                case ProtoCHNotificationType.NOTIFICATION_DEPOSIT_WITHDRAW:
                    return EmailAlertType.DepositWithdraw;
                case ProtoCHNotificationType.NOTIFICATION_STOP_OUT_LEVEL:
                    return EmailAlertType.StopOutLevel;
                // The unnumbered margin-threshold notification maps to MarginCall, not to any of
                // the three numbered thresholds below, which each have their own domain value.
                case ProtoCHNotificationType.NOTIFICATION_MARGIN_LEVEL_THRESHOLD:
                    return EmailAlertType.MarginCall;
                case ProtoCHNotificationType.NOTIFICATION_PRICE_ALERT:
                    return EmailAlertType.PriceAlert;
                case ProtoCHNotificationType.NOTIFICATION_MARGIN_LEVEL_THRESHOLD_1:
                    return EmailAlertType.MarginLevelThreshold1;
                case ProtoCHNotificationType.NOTIFICATION_MARGIN_LEVEL_THRESHOLD_2:
                    return EmailAlertType.MarginLevelThreshold2;
                case ProtoCHNotificationType.NOTIFICATION_MARGIN_LEVEL_THRESHOLD_3:
                    return EmailAlertType.MarginLevelThreshold3;
                // From here on the cases cover account e-mail flows (verification, change notices,
                // PAMM events) rather than trading events, and each still pairs one-to-one with a
                // domain value.
                case ProtoCHNotificationType.CH_EMAIL_VERIFY_SIGNUP:
                    return EmailAlertType.EmailVerifySignup;
                case ProtoCHNotificationType.CH_EMAIL_VERIFY_CHANGE_EMAIL:
                    return EmailAlertType.EmailVerifyNewEmail;
                case ProtoCHNotificationType.CH_EMAIL_VERIFY_CHANGE_PASSWORD:
                    return EmailAlertType.EmailVerifyChangePassword;
                case ProtoCHNotificationType.CH_EMAIL_PASSWORD_CHANGED:
                    return EmailAlertType.EmailInformPasswordChaged;
                case ProtoCHNotificationType.CH_EMAIL_EMAIL_CHANGED:
                    return EmailAlertType.EmailInformChangedEmail;
                case ProtoCHNotificationType.CH_EMAIL_PASSWORD_RESET:
                    return EmailAlertType.EmailInformPasswordReset;
                case ProtoCHNotificationType.CH_EMAIL_VERIFY_NEW_DEVICE:
                    return EmailAlertType.EmailVerifyNewDevice;
                case ProtoCHNotificationType.CH_EMAIL_PAMM_SUBSCRIPTION_CLOSED:
                    return EmailAlertType.EmailPAMMSubscriptionClosed;
                case ProtoCHNotificationType.CH_EMAIL_PAMM_MANAGER_STOP_NEW_INVESTMENTS:
                    return EmailAlertType.EmailPAMMManagerCloseNewInvestments;
                case ProtoCHNotificationType.CH_EMAIL_PAMM_MANAGER_ACCOUNT_CLOSED:
                    return EmailAlertType.EmailPAMMManagerAccountClosed;
                // Any protobuf value not listed, including NONE, is reduced to Unknown without
                // logging or an exception, so callers must be ready to receive Unknown.
                default:
                    return EmailAlertType.Unknown;
            }
        }

        public static ProtoCHNotificationType ToProtoEventType(this EmailAlertType protoEventType)
        {
            switch (protoEventType)
            {
                case EmailAlertType.TakeProfitHit:
                    return ProtoCHNotificationType.NOTIFICATION_TAKE_PROFIT_ORDER_FILLED;
                case EmailAlertType.StopLossHit:
                    return ProtoCHNotificationType.NOTIFICATION_STOP_LOSS_ORDER_FILLED;
                case EmailAlertType.PendingOrderFilled:
                    return ProtoCHNotificationType.NOTIFICATION_PENDING_ORDER_FILLED;
                case EmailAlertType.DepositWithdraw:
                    return ProtoCHNotificationType.NOTIFICATION_DEPOSIT_WITHDRAW;
                case EmailAlertType.StopOutLevel:
                    return ProtoCHNotificationType.NOTIFICATION_STOP_OUT_LEVEL;
                case EmailAlertType.MarginCall:
                    return ProtoCHNotificationType.NOTIFICATION_MARGIN_LEVEL_THRESHOLD;
                case EmailAlertType.PriceAlert:
                    return ProtoCHNotificationType.NOTIFICATION_PRICE_ALERT;
                case EmailAlertType.MarginLevelThreshold1:
                    return ProtoCHNotificationType.NOTIFICATION_MARGIN_LEVEL_THRESHOLD_1;
                case EmailAlertType.MarginLevelThreshold2:
                    return ProtoCHNotificationType.NOTIFICATION_MARGIN_LEVEL_THRESHOLD_2;
                case EmailAlertType.MarginLevelThreshold3:
                    return ProtoCHNotificationType.NOTIFICATION_MARGIN_LEVEL_THRESHOLD_3;
                case EmailAlertType.EmailVerifySignup:
                    return ProtoCHNotificationType.CH_EMAIL_VERIFY_SIGNUP;
                case EmailAlertType.EmailVerifyNewEmail:
                    return ProtoCHNotificationType.CH_EMAIL_VERIFY_CHANGE_EMAIL;
                case EmailAlertType.EmailVerifyChangePassword:
                    return ProtoCHNotificationType.CH_EMAIL_VERIFY_CHANGE_PASSWORD;
                case EmailAlertType.EmailInformPasswordChaged:
                    return ProtoCHNotificationType.CH_EMAIL_PASSWORD_CHANGED;
                case EmailAlertType.EmailInformChangedEmail:
                    return ProtoCHNotificationType.CH_EMAIL_EMAIL_CHANGED;
                case EmailAlertType.EmailInformPasswordReset:
                    return ProtoCHNotificationType.CH_EMAIL_PASSWORD_RESET;
                case EmailAlertType.EmailVerifyNewDevice:
                    return ProtoCHNotificationType.CH_EMAIL_VERIFY_NEW_DEVICE;
                case EmailAlertType.EmailPAMMSubscriptionClosed:
                    return ProtoCHNotificationType.CH_EMAIL_PAMM_SUBSCRIPTION_CLOSED;
                case EmailAlertType.EmailPAMMManagerCloseNewInvestments:
                    return ProtoCHNotificationType.CH_EMAIL_PAMM_MANAGER_STOP_NEW_INVESTMENTS;
                case EmailAlertType.EmailPAMMManagerAccountClosed:
                    return ProtoCHNotificationType.CH_EMAIL_PAMM_MANAGER_ACCOUNT_CLOSED;
                default:
                    // Unknown and any unlisted domain value are passed to the shared unknown-enum
                    // helper together with NONE as the fallback and this class's name, and
                    // whatever the helper returns is the result.
                    return UnknownEnumHelper.HandleUnknownEnumValue(protoEventType, ProtoCHNotificationType.NONE, nameof(ProtoCHNotificationEventTypeExtensions));
            }
        }

        #endregion
    }
}
