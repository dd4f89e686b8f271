/*
 * Turns news payloads into EconomicCalendarBlotterItem objects through an injected news
 * translator. The work is synchronous, and the result is wrapped in a completed task.
 */
using System.Threading.Tasks;
using Common.Domain.EconomicCalendar;
using Common.Infrastructure.Server.Translators;
using Core.Connection.Protobuf.CId.Messages;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Time;
using Mobile.Domain.Blotter.Events;
using Mobile.Protobuf.Blotter;

namespace Mobile.Infrastructure.Blotter.Translators
{
    public class BlotterEconomicCalendarEventTranslator : BlotterPayloadTranslatorBase<ProtoCIDNews>
    {
        /// <summary>
        /// Converts the protobuf news payload into the domain event info that the blotter item
        /// carries.
        /// </summary>
        private readonly INewsTranslator _newsTranslator;

        public override ProtoBlotterItemType ProtoItemType { get; } = ProtoBlotterItemType.News;
        public override BlotterItemType[] DomainItemTypes { get; } = { EconomicCalendarBlotterItem.BlotterItemType };

        public BlotterEconomicCalendarEventTranslator(INewsTranslator newsTranslator)
        {
            _newsTranslator = newsTranslator;
        }

        protected override Task<IBlotterItem> TranslateAsync(ProtoBlotterItem protoBlotterItem, ProtoCIDNews payload, IPublicCancellationToken cancellationToken)
        {
            var eventInfo = _newsTranslator.ToDomain(payload);
            // ShouldSerializeItemId is used as a presence check. When it is false, the item gets a
            // null id instead of the field's default value, so an absent id and a real id stay
            // distinguishable.
            long? itemId = protoBlotterItem.ShouldSerializeItemId() ? protoBlotterItem.ItemId : (long?)null;

            return Task.FromResult((IBlotterItem)new EconomicCalendarBlotterItem(itemId,
                                                                UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoBlotterItem.UtcItemTimestamp),
                                                                protoBlotterItem.ItemType.ToString(),
                                                                eventInfo));
        }
    }
}
