/*
 * Selects the shared margin call push for events typed NOTIFICATION_MARGIN_LEVEL_THRESHOLD_1.
 */
namespace Mobile.Infrastructure.Pushes.Messages.Notifications.Formers
{
    internal class MarginCall1PushCreator : MarginCallPushCreatorBase
    {
        public override string TypeValue => "MARGIN_LEVEL_THRESHOLD_1";
    }
}
