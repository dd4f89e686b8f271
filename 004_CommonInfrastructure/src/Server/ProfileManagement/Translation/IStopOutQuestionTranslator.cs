/*
 * Maps the stop-out answer through the shared ProtoCIDPellaroCommonAnswers type, so the question
 * is known from this translator.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
    public interface IStopOutQuestionTranslator
    {
        ProtoCIDPellaroCommonAnswers ToProto(IStopOutQuestion domain);
        IStopOutQuestion ToDomain(ProtoCIDPellaroCommonAnswers proto);
    }
}
