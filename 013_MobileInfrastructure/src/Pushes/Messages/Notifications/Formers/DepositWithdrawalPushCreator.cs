/*
 * Builds the texts and links of a deposit or withdrawal push from the parser's values. The
 * parser's deposit flag picks the deposit or the withdrawal wording for both the body and the
 * second action title.
 */
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications.Formers
{
    internal class DepositWithdrawalPushCreator : PushCreatorBase
    {
        /// <summary>
        /// The translator prefixes this with NOTIFICATION_, so an event type of
        /// 'NOTIFICATION_DEPOSIT_WITHDRAW' selects this creator.
        /// </summary>
        public override string TypeValue => "DEPOSIT_WITHDRAW";

        public override string GetTitle(IPushParser parser)
        {
            return string.Format(MobileNotificationStrings.DepositWithdrawalCloudNotification_Title,
                parser.DepositWithdrawalType,
                parser.AccountType, parser.AccountLogin);
        }

        public override string GetBody(IPushParser parser)
        {
            return parser.IsDepositType
                ? string.Format(MobileNotificationStrings.DepositWithdrawalCloudNotification_DepositBody,
                    parser.DepositAssetName, parser.Amount)
                : string.Format(MobileNotificationStrings.DepositWithdrawalCloudNotification_WithdrawalBody,
                    parser.DepositAssetName, parser.Amount);
        }

        public override string GetFirstActionLink(IPushParser parser)
        {
            return "transactions";
        }

        public override string GetFirstActionTitle(IPushParser parser)
        {
            return MobileNotificationStrings.SeeTransactions;
        }

        public override string GetSecondActionTitle(IPushParser parser)
        {
            return parser.IsDepositType
                ? MobileNotificationStrings.StartTrading
                : MobileNotificationStrings.LaunchApplication;
        }

        public override string GetSecondActionLink(IPushParser parser)
        {
            // This is empty rather than null. The notification service drops the second action
            // only when the second link is null, so this push keeps a second action with its
            // title.
            return string.Empty;
        }
    }
}
