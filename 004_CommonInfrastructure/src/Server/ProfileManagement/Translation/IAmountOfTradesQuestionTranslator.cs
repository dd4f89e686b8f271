/*
 * Pairs the amount-of-trades question's domain wrapper with
 * ProtoCIDPellaroKycAmountOfTradesQuestion, giving one method per direction of the mapping.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
    public interface IAmountOfTradesQuestionTranslator
    {
        ProtoCIDPellaroKycAmountOfTradesQuestion ToProto(IAmountOfTradesQuestion amountOfTradesQuestion);
        IAmountOfTradesQuestion ToDomain(ProtoCIDPellaroKycAmountOfTradesQuestion amountOfTradesQuestion);
    }
}
