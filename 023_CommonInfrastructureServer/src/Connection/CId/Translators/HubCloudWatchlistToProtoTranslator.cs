/*
 * Converts a domain watchlist into the protobuf form for cloud storage. It copies the name, id and
 * broker name, and maps each symbol to an item in the same order.
 */
using System.Linq;
using Common.Domain.CId.Watchlist;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Connection.CId.Translators
{
    [Export(InstanceKind.Single, typeof(IHubCloudDomainToProtoTranslator<HubCloudWatchlist>))]
    public class HubCloudWatchlistToProtoTranslator : IHubCloudDomainToProtoTranslator<HubCloudWatchlist>
    {
        /// <summary>
        /// Returns object so the translator fits the generic IHubCloudDomainToProtoTranslator
        /// contract; the value is always a ProtoHubCloudSymbolWatchList.
        /// </summary>
        public object ToProto(HubCloudWatchlist domainObject)
        {
            var retVal = new ProtoHubCloudSymbolWatchList
            {
                Name = domainObject.Name,
                SymbolWatchListId = domainObject.Id,
                BrokerName = domainObject.BrokerName,
            };
            // Items are appended in the order of domainObject.Symbols; an empty symbol list gives
            // a watchlist with no items.
            retVal.SymbolWatchListItem.AddRange(domainObject.Symbols.Select(CreateProtoHubCloudSymbolWatchListItem));
            return retVal;
        }

        private static ProtoHubCloudSymbolWatchListItem CreateProtoHubCloudSymbolWatchListItem(HubCloudWatchlistItem item)
        {
            return new ProtoHubCloudSymbolWatchListItem
            {
                SymbolName = item.SymbolName,
                SymbolWatchListItemId = item.Id
            };
        }
    }
}
