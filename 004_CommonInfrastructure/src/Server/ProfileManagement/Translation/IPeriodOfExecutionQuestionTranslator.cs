/*
 * Converts the period-of-execution answer between IPeriodOfExecutionQuestion and
 * ProtoCIDPellaroKycPeriodOfExecutionQuestion, one method each way, keeping protobuf details out
 * of the domain side.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
    public interface IPeriodOfExecutionQuestionTranslator
    {
        ProtoCIDPellaroKycPeriodOfExecutionQuestion ToProto(IPeriodOfExecutionQuestion periodOfExecutionQuestion);
        IPeriodOfExecutionQuestion ToDomain(ProtoCIDPellaroKycPeriodOfExecutionQuestion protoCidPellaroKycPeriodOfExecutionQuestion);
    }
}
