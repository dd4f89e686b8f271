/*
 * Pairs one closing deal with the offset deals grouped against it. The constructor copies any
 * given offsets into a list that always exists, so callers can test it for entries without a null
 * check.
 */
namespace Common.Infrastructure.Server.Repositories.Deals.Caching
{
    using System.Collections.Generic;

    using Core.Connection.Protobuf.Server.Common;
    using Core.Framework.Extension.Extensions;

    public class AggregatedProtoDeals
    {
        public AggregatedProtoDeals(ProtoDeal closingDeal, ProtoDeal[] offsetDeals = null)
        {
            ClosingDeal = closingDeal;
            if (offsetDeals != null)
            {
                OffsetDeals.AddRange(offsetDeals);
            }
        }

        public ProtoDeal ClosingDeal { get; }

        public IList<ProtoDeal> OffsetDeals { get; } = new List<ProtoDeal>();
    }
}
