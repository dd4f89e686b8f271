/*
 * Translates the expected deposit answer between its domain wrapper and
 * ProtoCIDPellaroKycExpectedDepositQuestion, so profile code never handles the protobuf type
 * directly.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
    public interface IExpectedDepositQuestionTranslator
    {
        ProtoCIDPellaroKycExpectedDepositQuestion ToProto(IExpectedDepositQuestion expectedDepositQuestion);
        IExpectedDepositQuestion ToDomain(ProtoCIDPellaroKycExpectedDepositQuestion protoCidPellaroKycExpectedDepositQuestion);
    }
}
