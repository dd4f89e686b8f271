/*
 * Two-way translation of the risk-losing question answer between IRiskLosingQuestion and
 * ProtoCIDPellaroKycRiskLosingQuestion, one method per direction.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
    public interface IRiskLosingQuestionTranslator
    {
        ProtoCIDPellaroKycRiskLosingQuestion ToProto(IRiskLosingQuestion riskLosingQuestion);
        IRiskLosingQuestion ToDomain(ProtoCIDPellaroKycRiskLosingQuestion protoCidPellaroKycRiskLosingQuestion);
    }
}
