/*
 * Translates the trading purpose answer between ITradingPurposeQuestion and
 * ProtoCIDPellaroKycTradingPurposeQuestion, giving one method for each direction of the mapping.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
    public interface ITradingPurposeQuestionTranslator
    {
        ProtoCIDPellaroKycTradingPurposeQuestion ToProto(ITradingPurposeQuestion tradingPurposeQuestion);
        ITradingPurposeQuestion ToDomain(ProtoCIDPellaroKycTradingPurposeQuestion protoCidPellaroKycTradingPurposeQuestion);
    }
}
