using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Partners.History
{
    /// <summary>
    /// Translates a deal of an introduced trader.
    /// </summary>
    public interface IPartnerDealTranslator : ITranslator<ProtoIntroducingBrokerDeal, PartnerDeal>
    {
    }
}
