/*
 * Forms pushes for Mixpanel messages, which carry their own title, text, deep link and button
 * title instead of localized templates. Optional fields fall back to empty strings when they are
 * missing or empty. These pushes have only one action.
 */
using Mobile.Infrastructure.DeepLinks;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications.Formers
{
    internal sealed class MixpanelPushCreator : PushCreatorBase
    {
        /// <summary>
        /// With the translator's prefix, the payload's event type must be 'NOTIFICATION_MIXPANEL'.
        /// </summary>
        public const string NotificationType = "MIXPANEL";

        private readonly IDeeplinkCreator _deepLinkCreator;

        public MixpanelPushCreator(IDeeplinkCreator deepLinkCreator)
        {
            _deepLinkCreator = deepLinkCreator;
        }

        public override string TypeValue => NotificationType;

        public override string GetTitle(IPushParser parser)
        {
            return parser.IsMixpanelTitleReceived ? parser.MixpanelTitle : string.Empty;
        }

        public override string GetBody(IPushParser parser)
        {
            return parser.MixpanelMessage;
        }

        public override string GetFirstActionLink(IPushParser parser)
        {
            return parser.IsMixpanelRelativeLinkReceived ? parser.MixpanelRelativeLink : string.Empty;
        }

        public override string GetFirstActionTitle(IPushParser parser)
        {
            // Without a deep link the button has no title either, which matches the empty first
            // link.
            if (!parser.IsMixpanelRelativeLinkReceived)
            {
                return string.Empty;
            }

            // Without a CTA title, the button text falls back to the absolute form of the deep
            // link. The null first argument builds that link without an account login.
            return parser.IsCTATitleReceived
                ? parser.CTATitle
                : _deepLinkCreator.CreateAbsolute(null, parser.MixpanelRelativeLink);
        }

        public override string GetSecondActionTitle(IPushParser parser)
        {
            // A null second link means the notification service adds no second action and also
            // drops this null title.
            return null;
        }

        public override string GetSecondActionLink(IPushParser parser)
        {
            return null;
        }
    }
}
