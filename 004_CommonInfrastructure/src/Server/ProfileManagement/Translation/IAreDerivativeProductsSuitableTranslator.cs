/*
 * Translates the derivative-products suitability answer between its domain wrapper and protobuf.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
    public interface IAreDerivativeProductsSuitableTranslator
    {
        ProtoCIDPellaroCommonAnswers ToProto(IAreDerivativeProductsSuitable domain);
        /// <summary>
        /// ProtoCIDPellaroCommonAnswers also serves the leverage, stop-out and crypto-exchange
        /// translators, so the proto value alone does not say which question it answers.
        /// </summary>
        IAreDerivativeProductsSuitable ToDomain(ProtoCIDPellaroCommonAnswers proto);
    }
}
