/*
 * Turns a sequence of protobuf deals into a sequence of aggregated deal groups through a single
 * method.
 */
using System.Collections.Generic;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Repositories.Deals.Caching
{
    public interface IProtoDealOffsetAggregator
    {
        IEnumerable<AggregatedProtoDeals> AggregateDeals(IEnumerable<ProtoDeal> deals);
    }
}
