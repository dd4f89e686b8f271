/*
 * Maps the crypto exchange answer both ways through the shared ProtoCIDPellaroCommonAnswers type,
 * so this question is known only from the translator used.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
    public interface ICryptoExchangeQuestionTranslator
    {
        ProtoCIDPellaroCommonAnswers ToProto(ICryptoExchangeQuestion domain);
        ICryptoExchangeQuestion ToDomain(ProtoCIDPellaroCommonAnswers proto);
    }
}
