/*
 * Rejects pushes whose event_type field is NOTIFICATION_CHAT_MESSAGE and accepts every other push,
 * including ones with no event_type key.
 */
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Pushes.Messages
{
    [Export(InstanceKind.Single, typeof(IPushFilter))]
    public class PushFilter : IPushFilter
    {
        public bool Matches(IPushData pushData)
        {
            if (pushData.Data.TryGetValue("event_type", out var type) &&
                type == "NOTIFICATION_CHAT_MESSAGE")
            {
                return false;
            }

            return true;
        }
    }
}
