/*
 * Finds a deep link URL in a push notification's key-value parameters, returning null when no rule
 * applies.
 */
using System.Collections.Generic;

namespace Mobile.Infrastructure.DeepLinks
{
    public class NotificationDeepLinkExtractor : INotificationDeepLinkExtractor
    {
        public const string DeepLink = "deeplink";

        private const string EventType = "event_type";

        private const string NotificationChatMessage = "NOTIFICATION_CHAT_MESSAGE";

        private const string DeepLinkInfo = "deep_link_info";

        public string Extract(IDictionary<string, string> parameters)
        {
            // A direct deeplink entry wins over every other rule, even for chat message events.
            if (parameters.TryGetValue(DeepLink, out var deepLinkUrl))
            {
                return deepLinkUrl;
            }

            // Otherwise only chat message events are read, and their link comes from
            // deep_link_info; for example event_type NOTIFICATION_CHAT_MESSAGE with deep_link_info
            // x returns x, while any other or missing event_type returns null.
            if (!parameters.TryGetValue(EventType, out var eventType) || eventType != NotificationChatMessage)
            {
                return null;
            }

            if (!parameters.TryGetValue(DeepLinkInfo, out var deepLinkInfo))
            {
                return null;
            }

            return deepLinkInfo;
        }
    }
}
