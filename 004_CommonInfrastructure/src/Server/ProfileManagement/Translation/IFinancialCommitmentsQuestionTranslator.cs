/*
 * Two-way conversion of the financial commitments answer between IFinancialCommitmentsQuestion and
 * ProtoCIDPellaroKycFinancialCommitmentsQuestion.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
    public interface IFinancialCommitmentsQuestionTranslator
    {
        ProtoCIDPellaroKycFinancialCommitmentsQuestion ToProto(IFinancialCommitmentsQuestion financialCommitmentsQuestion);
        IFinancialCommitmentsQuestion ToDomain(ProtoCIDPellaroKycFinancialCommitmentsQuestion protoCidPellaroKycFinancialCommitmentsQuestion);
    }
}
