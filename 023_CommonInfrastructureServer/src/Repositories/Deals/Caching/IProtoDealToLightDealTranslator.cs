/*
 * Converts one aggregated deal group into a single light closing deal.
 */
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Repositories.Deals.Caching
{
    public interface IProtoDealToLightDealTranslator
    {
        ProtoLightClosingDeal ConvertTo(AggregatedProtoDeals source);
    }
}
