/*
 * Converts the crypto unit question answer between the domain wrapper and
 * ProtoCIDPellaroKycCryptoUnitQuestion, with one method per direction.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
    public interface ICryptoUnitQuestionTranslator
    {
        ProtoCIDPellaroKycCryptoUnitQuestion ToProto(ICryptoUnitQuestion domain);
        ICryptoUnitQuestion ToDomain(ProtoCIDPellaroKycCryptoUnitQuestion proto);
    }
}
