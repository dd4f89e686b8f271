/*
 * Forms the stop-out push. The title holds the account type and login, and the body only the trade
 * side and symbol. The action links match the margin call pushes, positions then deposit, but the
 * second action is titled as a top-up.
 */
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications.Formers
{
    internal class StopOutPushCreator : PushCreatorBase
    {
        public override string TypeValue => "STOP_OUT_LEVEL";

        public override string GetTitle(IPushParser parser)
        {
            return string.Format(MobileNotificationStrings.StopOutCloudNotification_Title, parser.AccountType,
                parser.AccountLogin);
        }

        public override string GetBody(IPushParser parser)
        {
            // No volume or price is read here, so those payload fields are not used by this push.
            return string.Format(MobileNotificationStrings.StopOutCloudNotification_Body,
                parser.TradeSide, parser.SymbolName);
        }

        public override string GetFirstActionLink(IPushParser parser)
        {
            return "positions";
        }

        public override string GetFirstActionTitle(IPushParser parser)
        {
            return MobileNotificationStrings.ManagePositions;
        }

        public override string GetSecondActionLink(IPushParser parser)
        {
            return "deposit";
        }

        public override string GetSecondActionTitle(IPushParser parser)
        {
            return MobileNotificationStrings.TopUpYourAccount;
        }
    }
}
