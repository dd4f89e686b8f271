/*
 * Translates the leverage answer using the shared ProtoCIDPellaroCommonAnswers type, so the
 * question is identified only by this translator.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
    public interface ILeverageQuestionTranslator
    {
        ProtoCIDPellaroCommonAnswers ToProto(ILeverageQuestion domain);
        ILeverageQuestion ToDomain(ProtoCIDPellaroCommonAnswers proto);
    }
}
