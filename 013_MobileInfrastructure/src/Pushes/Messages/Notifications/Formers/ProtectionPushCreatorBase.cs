/*
 * Shared form for stop loss and take profit fills. Subclasses supply the protection name placed
 * first in the title. The body reports side, symbol, volume with units, and close price. Both
 * shown subclasses override all four action members, so only the title and body here reach their
 * pushes.
 */
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications.Formers
{
    internal abstract class ProtectionPushCreatorBase : PushCreatorBase
    {
        protected abstract string ProtectionTypeName { get; }

        public override string GetTitle(IPushParser parser)
        {
            return string.Format(MobileNotificationStrings.ProtectionCloudNotification_Title, ProtectionTypeName,
                parser.AccountType, parser.AccountLogin);
        }

        public override string GetBody(IPushParser parser)
        {
            return string.Format(MobileNotificationStrings.ProtectionCloudNotification_Body, parser.TradeSide,
                parser.SymbolName, parser.ExecutedVolume + " " + parser.SymbolMeasurementUnits, parser.ClosePrice);
        }

        public override string GetFirstActionLink(IPushParser parser)
        {
            return "transactions";
        }

        public override string GetFirstActionTitle(IPushParser parser)
        {
            return MobileNotificationStrings.PlaceNewOrder;
        }

        public override string GetSecondActionTitle(IPushParser parser)
        {
            return null;
        }
    }
}
