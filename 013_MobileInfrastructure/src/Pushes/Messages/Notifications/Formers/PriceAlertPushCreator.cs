/*
 * Forms price alert pushes. The title holds the account type and login. The body holds the symbol,
 * the quote side, the price and the local alert time, led by the user's alert message when one is
 * sent. Both actions are keyed by symbol: set a new alert, or place a market order.
 */
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications.Formers
{
    internal class PriceAlertPushCreator : PushCreatorBase
    {
        public override string TypeValue => "PRICE_ALERT";

        public override string GetTitle(IPushParser parser)
        {
            return string.Format(MobileNotificationStrings.PriceAlertCloudNotification_Title, parser.AccountType,
                parser.AccountLogin);
        }

        public override string GetBody(IPushParser parser)
        {
            // A missing or empty alert message counts as not received, so the template without a
            // message slot is used.
            return parser.IsAlertMessageReceived
                ? string.Format(MobileNotificationStrings.PriceAlertCloudNotification_Body, parser.AlertMessage,
                    parser.SymbolName, parser.QuoteType, parser.Price, parser.AlertTime)
                : string.Format(MobileNotificationStrings.PriceAlertCloudNotification_NoAlertMessageBody,
                    parser.SymbolName, parser.QuoteType, parser.Price, parser.AlertTime);
        }

        public override string GetFirstActionLink(IPushParser parser)
        {
            return $"price-alerts/create/{parser.SymbolName}";
        }

        public override string GetFirstActionTitle(IPushParser parser)
        {
            return MobileNotificationStrings.SetNewPriceAlert;
        }

        public override string GetSecondActionLink(IPushParser parser)
        {
            // This is the same link as the first action of the pending-order push.
            return $"orders/create-market-order/{parser.SymbolName}";
        }

        public override string GetSecondActionTitle(IPushParser parser)
        {
            return MobileNotificationStrings.PlaceNewOrder;
        }
    }
}
