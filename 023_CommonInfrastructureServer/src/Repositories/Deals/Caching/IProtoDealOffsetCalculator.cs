/*
 * Has the same deals-to-aggregated-deals signature as the offset aggregator, under a different
 * method name.
 */
using System.Collections.Generic;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Repositories.Deals.Caching
{
    public interface IProtoDealOffsetCalculator
    {
        IEnumerable<AggregatedProtoDeals> GetOffsets(IEnumerable<ProtoDeal> deals);
    }
}
