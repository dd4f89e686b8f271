/*
 * Translates FxStreet-shaped news payloads into FxStreetNewsItem; subclasses only pick the domain
 * item type and declare their proto and domain types. No work is awaited, so the result is
 * returned as an already completed task. The header's proto type name is kept as the analytic
 * type, separate from the chosen domain type.
 */
using System.Threading.Tasks;
using Core.Connection.Protobuf.CId.Messages;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Time;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Blotter.Events.FxStreetNews;
using Mobile.Protobuf.Blotter;

namespace Mobile.Infrastructure.Blotter.Translators.News
{
    public abstract class BlotterFxStreetNewsItemTranslatorBase :
        BlotterPayloadTranslatorBase<ProtoCIDFXStreetNews>
    {
        /// <summary>
        /// Called once per item with the payload, and its result becomes itemType.
        /// </summary>
        protected abstract BlotterItemType GetBlotterItemType(
            ProtoCIDFXStreetNews protoItem);

        protected override Task<IBlotterItem> TranslateAsync(
            ProtoBlotterItem protoBlotterItem,
            ProtoCIDFXStreetNews payload,
            IPublicCancellationToken cancellationToken)
        {
            var protoItemType = protoBlotterItem.ItemType;
            var itemType = GetBlotterItemType(payload);

            var blotterItem = new FxStreetNewsItem(
                dynamicAndNotUniqueId: protoBlotterItem.ItemId,
                itemType: itemType,
                utcItemTime: protoBlotterItem.UtcItemTimestamp.GetDateTimeFromMilliseconds(),
                analyticItemType: protoItemType.ToString(),
                title: payload.Title,
                imageUrl: payload.ImageUrl,
                summary: payload.Summary,
                htmlDescription: payload.Html);

            // The cast gives the completed task the type Task<IBlotterItem> instead of
            // Task<FxStreetNewsItem>.
            return Task.FromResult(blotterItem as IBlotterItem);
        }
    }
}
