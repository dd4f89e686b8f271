/*
 * Converts a batch of cached deals into light closing deals on a background thread. The aggregator
 * groups the deals and pairs each closing deal with its offsets, and the translator turns each
 * pair into one light record.
 */
namespace Common.Infrastructure.Server.Repositories.Deals.Caching
{
    using System.Linq;

    using Common.Domain.Promises;

    using Core.Connection.Protobuf.Server.Common;
    using Core.Container.Attributes;

    [Export(InstanceKind.Single, typeof(IBackgroundProtoObjectConverter<ProtoDeal, ProtoLightClosingDeal>))]
    public class BackgroundProtoDealToLightDealConverter : BackgroundProtoObjectConverter<ProtoDeal, ProtoLightClosingDeal>
    {
        private readonly IProtoDealOffsetAggregator _dealOffsetAggregator;
        private readonly IProtoDealToLightDealTranslator _dealTranslator;
        public BackgroundProtoDealToLightDealConverter(
            IBackgroundPromiseExecutor backgroundPromiseExecutor,
            IProtoDealOffsetAggregator dealOffsetAggregator,
            IProtoDealToLightDealTranslator dealTranslator)
            : base(backgroundPromiseExecutor)
        {
            _dealOffsetAggregator = dealOffsetAggregator;
            _dealTranslator = dealTranslator;
        }

        protected override ProtoLightClosingDeal[] ConvertProtoObjects(System.Collections.Generic.IEnumerable<ProtoDeal> source)
        {
            // Pairs with no offset deals are dropped, so a closing deal that offsets nothing
            // yields no light record, and an empty input yields an empty array.
            return _dealOffsetAggregator.AggregateDeals(source)
                .Where(deals => deals.OffsetDeals.Any())
                .Select(deals => _dealTranslator.ConvertTo(deals))
                .ToArray();
        }
    }
}
