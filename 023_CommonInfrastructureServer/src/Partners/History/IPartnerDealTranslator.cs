using Core.Connection.Protobuf.Server.Common;
using Common.Domain.Partner;
using Common.Infrastructure.Server.Translators;

namespace Common.Infrastructure.Server.Partners.History
{
    /// <summary>
    /// Translates a deal of an introduced trader.
    /// </summary>
    public interface IPartnerDealTranslator : ITranslator<ProtoIntroducingBrokerDeal, PartnerDeal>
    {
    }
}
