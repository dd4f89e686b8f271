/*
 * Extracts the array of document info from a protobuf KYC record.
 */
using Common.Domain.CId.ProfileManagement;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Connection.CId.ProfileManagement.Translation;

public interface IKycDocumentsTranslator
{
    KycProfileDocumentInfo[] ToDomain(ProtoCIDPellaroKyc proto);
}
