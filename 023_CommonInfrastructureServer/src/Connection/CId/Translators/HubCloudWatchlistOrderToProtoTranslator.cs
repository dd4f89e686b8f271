/*
 * Builds the protobuf watchlist order message from a HubCloudWatchlistOrder, copying the broker
 * name and appending the item keys in the domain order, and returns it as object for the generic
 * translator interface.
 */
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Common.Domain.CId.Watchlist;

namespace Common.Infrastructure.Server.Connection.CId.Translators
{
    [Export(InstanceKind.Single, typeof(IHubCloudDomainToProtoTranslator<HubCloudWatchlistOrder>))]
    public class HubCloudWatchlistOrderToProtoTranslator : IHubCloudDomainToProtoTranslator<HubCloudWatchlistOrder>
    {
        public object ToProto(HubCloudWatchlistOrder domainObject)
        {
            var proto = new ProtoHubCloudSymbolWatchListOrder
                        { BrokerName = domainObject.BrokerName };

            proto.ItemKey.AddRange(domainObject.ItemKeys);
            return proto;
        }
    }
}
