/*
 * Holds the referral pair in the persisted form read by IBParametersStorage, and the ClassMap
 * registers both properties with the mapper. The trader id is nullable, so "not set" can be stored
 * apart from zero.
 */
using Common.Domain.Persistence;
using Core.Connection.Protobuf.Server.Cid;
using Core.Mapper.Configuration;

namespace Mobile.Infrastructure.Partner
{
    public class ReferralParametersMemento : IRootMemento
    {
        public long? ReferralTraderId { get; set; }
        public string ReferralPlantId { get; set; }
    }

    public class ReferralParametersMementoMap : ClassMap<ReferralParametersMemento>
    {
        public ReferralParametersMementoMap()
        {
            Map(t => t.ReferralPlantId,
                t => t.ReferralPlantId,
                (t, value) => t.ReferralPlantId = value);

            Map(t => t.ReferralTraderId,
                t => t.ReferralTraderId,
                (t, value) => t.ReferralTraderId = value);
        }
    }
}
