using System.Linq;
using Common.Domain.Partner;
using Core.Connection.Protobuf.Common.Extensions;
using Common.Infrastructure.Server.Translation;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Translators
{
    /// <summary>
    /// Builds the partner from the introducing broker message, its ranks through the rank
    /// translator.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IPartnerTranslator))]
    public class PartnerTranslator : IPartnerTranslator
    {
        private readonly ITraderRankTranslator _traderRankTranslator; 

        public PartnerTranslator(ITraderRankTranslator traderRankTranslator)
        {
            _traderRankTranslator = traderRankTranslator; 
        }

        /// <summary>
        /// The current rank is the one whose id the message names; null when none of the ranks
        /// has it. The monthly volume arrives in cents.
        /// </summary>
        public IPartner ToDomain(ProtoIntroducingBroker proto)
        {
            var allRanks = proto.Rank.Select(_traderRankTranslator.ToDomain).ToArray();
            var currentRank = allRanks.FirstOrDefault(rank => rank.Id == proto.RankId);
            return new Partner(allRanks, currentRank, proto.MonthlyVolumeInUsd.ToMoneyFromCents());
        }
    }
}
