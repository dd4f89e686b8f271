/*
 * Converts wire trader ranks into domain trader ranks. The class is registered as a single
 * instance under both its interface and its own type.
 */
using Common.Domain.Partner;
using Core.Connection.Protobuf.Server.Common;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Translation
{
    [Export(InstanceKind.Single, typeof(ITraderRankTranslator), typeof(TraderRankTranslator))]
    public class TraderRankTranslator : ITraderRankTranslator
    {
        public ITraderRank ToDomain(ProtoTraderRank traderRank)
        {
            // ParentIbPercentage feeds ParentPartnerPercentage, and the volume arrives in cents
            // and is turned into money.
            return new TraderRank(traderRank.Id)
            {
                Name = traderRank.Name,
                BrokerPercentage = traderRank.BrokerPercentage,
                ParentPartnerPercentage = traderRank.ParentIbPercentage,
                Volume = traderRank.Volume.ToMoneyFromCents()
            };
        }
    }
}
