/*
 * Splits a sequence of deals by position id and hands each position's deals to the offset
 * calculator. The pairs it returns, each a closing deal with its offsets, are flattened into one
 * sequence.
 */
namespace Common.Infrastructure.Server.Repositories.Deals.Caching
{
    using System.Collections.Generic;
    using System.Linq;

    using Core.Connection.Protobuf.Server.Common;
    using Core.Container.Attributes;

    [Export(InstanceKind.Single, typeof(IProtoDealOffsetAggregator))]
    public class ProtoDealOffsetAggregator : IProtoDealOffsetAggregator
    {
        private readonly IProtoDealOffsetCalculator _dealOffsetCalculator;

        public ProtoDealOffsetAggregator(IProtoDealOffsetCalculator dealOffsetCalculator)
        {
            _dealOffsetCalculator = dealOffsetCalculator;
        }

        public IEnumerable<AggregatedProtoDeals> AggregateDeals(IEnumerable<ProtoDeal> deals)
        {
            // The result is lazy, so grouping and calculation run only when the caller enumerates
            // it, and they run again on each enumeration.
            return deals.GroupBy(deal => deal.PositionId)
                .SelectMany(GetCalculatedOffsets);
        }

        private IEnumerable<AggregatedProtoDeals> GetCalculatedOffsets(IEnumerable<ProtoDeal> grouping)
        {
            return _dealOffsetCalculator.GetOffsets(grouping);
        }
    }
}
