/*
 * Derives profile validity information from a protobuf KYC record.
 */
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Connection.CId.ProfileManagement.Translation;

public interface IKycProfileValidityInformationTranslator
{
    KycProfileValidityInformation ToDomain(ProtoCIDPellaroKyc proto);
}
