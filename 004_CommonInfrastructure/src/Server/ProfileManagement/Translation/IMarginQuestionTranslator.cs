/*
 * Two-way conversion of the margin question answer between IMarginQuestion and
 * ProtoCIDPellaroKycMarginQuestion.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
    public interface IMarginQuestionTranslator
    {
        ProtoCIDPellaroKycMarginQuestion ToProto(IMarginQuestion domain);
        IMarginQuestion ToDomain(ProtoCIDPellaroKycMarginQuestion proto);
    }
}
