/*
 * Stop loss fill push. It puts the localized stop-loss name into the shared protection title and
 * replaces the base actions with a market order for the symbol and a deal info link.
 */
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications.Formers
{
    internal class StopLossPushCreator : ProtectionPushCreatorBase
    {
        public override string TypeValue => "STOP_LOSS_ORDER_FILLED";

        protected override string ProtectionTypeName => MobileNotificationStrings.StopLoss;

        public override string GetFirstActionLink(IPushParser parser)
        {
            return $"orders/create-market-order/{parser.SymbolName}";
        }

        public override string GetFirstActionTitle(IPushParser parser)
        {
            return MobileNotificationStrings.PlaceNewOrder;
        }

        public override string GetSecondActionLink(IPushParser parser)
        {
            // Deal 7 gives 'deal/7'. DealId is read with long.Parse, so a null or non-numeric id
            // throws.
            return string.Format("{0}/{1}", "deal", parser.DealId);
        }

        public override string GetSecondActionTitle(IPushParser parser)
        {
            return MobileNotificationStrings.OpenDealInfo;
        }
    }
}
