/*
 * Turns raw push data into a Push. It reads the event type from the first of three candidate keys
 * that is present and picks the injected creator whose prefixed type value matches it exactly. It
 * then builds a fresh parser for this payload and asks the creator for each text and link. A
 * payload with no type key, or with an unknown type, yields null.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications
{
    [Export(InstanceKind.Single, typeof(IPushTranslator))]
    public class PushTranslator : IPushTranslator
    {
        public const string NotificationTypeNamePrefix = "NOTIFICATION_";

        private readonly IEnumerable<IPushCreator> _notificationFormers;
        /// <summary>
        /// The keys are tried in this order. Any stops at the first key present, so 'eventType'
        /// wins over 'event_type' and 'category'.
        /// </summary>
        private readonly IEnumerable<string> _messageTypeKeys = new[] {"eventType", "event_type", "category"};
        private readonly IFactory<IPushData, IPushParser> _parserFactory;

        public PushTranslator(IFactory<IPushData, IPushParser> parserFactory,
            IEnumerable<IPushCreator> notificationFormers)
        {
            _parserFactory = parserFactory;

            _notificationFormers = notificationFormers;
        }

        public IPush Translate(IPushData messageData)
        {
            if (!TryFindFormer(messageData, out IPushCreator creator))
            {
                return null;
            }

            // A parser is created only after a creator matched, one for each payload.
            IPushParser pushParser = _parserFactory.Create(messageData);

            return new Push(creator.TypeValue, creator.GetTitle(pushParser), creator.GetBody(pushParser),
                creator.GetFirstActionLink(pushParser), creator.GetFirstActionTitle(pushParser),
                creator.GetSecondActionLink(pushParser), creator.GetSecondActionTitle(pushParser),
                pushParser.AccountLogin);
        }

        private bool TryFindFormer(IPushData messageData, out IPushCreator creator)
        {
            creator = null;
            string messageType = null;
            if (!_messageTypeKeys.Any(key => messageData.Data.TryGetValue(key, out messageType)))
            {
                return false;
            }

            // The match is exact and case-sensitive. For example, 'NOTIFICATION_PRICE_ALERT'
            // selects the price alert creator. If two creators share a type value, the first in
            // the injected sequence wins.
            creator = _notificationFormers.FirstOrDefault(f => NotificationTypeNamePrefix + f.TypeValue == messageType);

            return creator != null;
        }
    }
}
