/*
 * Sends crypto news payloads through the shared FxStreet news translation and picks the with-image
 * domain type whenever ImageUrl is non-empty.
 */
using Core.Connection.Protobuf.CId.Messages;
using Mobile.Domain.Blotter.Events;
using Mobile.Protobuf.Blotter;

namespace Mobile.Infrastructure.Blotter.Translators.News
{
    public class BlotterCryptoNewsItemTranslator : BlotterFxStreetNewsItemTranslatorBase
    {
        protected override BlotterItemType GetBlotterItemType(ProtoCIDFXStreetNews protoItem)
        {
            // A null or empty ImageUrl gives CryptoNews; any other value, whitespace included,
            // gives CryptoNewsWithImage.
            return !string.IsNullOrEmpty(protoItem.ImageUrl)
                ? BlotterItemType.CryptoNewsWithImage
                : BlotterItemType.CryptoNews;
        }

        public override ProtoBlotterItemType ProtoItemType { get; } = ProtoBlotterItemType.CryptoNewsItem;
        /// <summary>
        /// Lists both types the method above can return, because one proto type yields two domain
        /// types.
        /// </summary>
        public override BlotterItemType[] DomainItemTypes { get; } = {BlotterItemType.CryptoNewsWithImage, BlotterItemType.CryptoNews};
    }
}
