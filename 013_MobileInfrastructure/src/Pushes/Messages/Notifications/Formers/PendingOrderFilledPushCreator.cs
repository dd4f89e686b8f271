/*
 * Forms the push for a filled pending order. The title holds the account type and login. The body
 * holds the side, the symbol, the volume with its units, and a price chosen by order type. The
 * actions open a new market order for the symbol and the modify screen of the resulting position.
 */
using Common.Domain.Trade;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications.Formers
{
    internal class PendingOrderFilledPushCreator : PushCreatorBase
    {
        public override string TypeValue => "PENDING_ORDER_FILLED";

        public override string GetTitle(IPushParser parser)
        {
            return string.Format(MobileNotificationStrings.PendingOrderFilledCloudNotification_Title, parser.AccountType,
                parser.AccountLogin);
        }

        public override string GetBody(IPushParser parser)
        {
            // Volume and units are joined with a space, so '1000' and 'EUR' give '1000 EUR'.
            return string.Format(MobileNotificationStrings.PendingOrderFilledCloudNotification_Body, parser.TradeSide,
                parser.SymbolName, parser.ExecutedVolume + " " + parser.SymbolMeasurementUnits, GetPrice(parser));
        }

        public override string GetFirstActionLink(IPushParser parser)
        {
            return $"orders/create-market-order/{parser.SymbolName}";
        }

        public override string GetFirstActionTitle(IPushParser parser)
        {
            return MobileNotificationStrings.PlaceNewOrder;
        }

        public override string GetSecondActionTitle(IPushParser parser)
        {
            return MobileNotificationStrings.ModifyPosition;
        }

        public override string GetSecondActionLink(IPushParser parser)
        {
            // Position 42 gives 'positions/42/modify'. PositionId uses long.Parse, so a null or
            // non-numeric id throws here.
            return string.Format("{0}/{1}/modify", "positions", parser.PositionId);
        }

        /// <summary>
        /// Picks the price shown in the body. Limit orders show the limit price, and stop and
        /// market-range orders show the stop price. Any other type, or no type, falls back to the
        /// entry price.
        /// </summary>
        private static string GetPrice(IPushParser parser)
        {
            // This runs first because OrderType throws when the payload's order type cannot be
            // parsed.
            if (!parser.IsOrderTypeReceived)
            {
                return parser.EntryPrice;
            }

            switch (parser.OrderType)
            {
                case OrderType.Limit:
                    return parser.LimitPrice;
                case OrderType.MarketRange:
                case OrderType.Stop:
                    return parser.StopPrice;
                default:
                    return parser.EntryPrice;
            }
        }
    }
}
