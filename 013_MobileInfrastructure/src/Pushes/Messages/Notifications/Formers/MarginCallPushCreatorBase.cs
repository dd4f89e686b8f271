/*
 * Supplies every text and link for the margin call creators, which differ only in their type
 * value. The title names the account type and login. The body formats the call name, the threshold
 * and the reached time, which the parser has already converted to the user's local time.
 */
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications.Formers
{
    internal abstract class MarginCallPushCreatorBase : PushCreatorBase
    {
        public override string GetTitle(IPushParser parser)
        {
            return string.Format(MobileNotificationStrings.MarginCallCloudNotification_Title, parser.AccountType,
                parser.AccountLogin);
        }

        public override string GetBody(IPushParser parser)
        {
            return string.Format(
                MobileNotificationStrings.MarginCallCloudNotification_Body,
                parser.CallName,
                parser.MarginLevelThreshold,
                parser.ReachedTime);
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
            // The links match the stop-out push: positions as the first action and deposit as the
            // second.
            return "deposit";
        }

        public override string GetSecondActionTitle(IPushParser parser)
        {
            return MobileNotificationStrings.AddFunds;
        }
    }
}
