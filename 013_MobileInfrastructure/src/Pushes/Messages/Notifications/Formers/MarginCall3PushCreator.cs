/*
 * Selects the shared margin call push for events typed NOTIFICATION_MARGIN_LEVEL_THRESHOLD_3.
 */
namespace Mobile.Infrastructure.Pushes.Messages.Notifications.Formers
{
    internal class MarginCall3PushCreator : MarginCallPushCreatorBase
    {
        public override string TypeValue => "MARGIN_LEVEL_THRESHOLD_3";
    }
}
