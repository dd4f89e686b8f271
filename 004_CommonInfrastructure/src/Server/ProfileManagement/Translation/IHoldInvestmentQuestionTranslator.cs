/*
 * Converts the hold-investment question answer to ProtoCIDPellaroKycHoldInvestmentQuestion and
 * back to the domain wrapper, so both sides of the connection share one mapping.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
    public interface IHoldInvestmentQuestionTranslator
    {
        ProtoCIDPellaroKycHoldInvestmentQuestion ToProto(IHoldInvestmentQuestion holdInvestmentQuestion);
        IHoldInvestmentQuestion ToDomain(ProtoCIDPellaroKycHoldInvestmentQuestion protoCidPellaroKycHoldInvestmentQuestion);
    }
}
