/*
 * Converts KYC profiles both ways. The protobuf-to-domain direction is asynchronous and
 * cancellable and returns a translated item result; the domain-to-protobuf direction is
 * synchronous.
 */
using Common.Domain.Promises;
using Common.Infrastructure.Server.Translators;
using Core.Connection.Protobuf.CId.Messages;
using Core.Framework.Extension.Cancellation;

namespace Common.Infrastructure.Server.Connection.CId.ProfileManagement.Translation;

public interface IKycProfileTranslator
{
    IPromise<TranslatedItemResult<KycProfile>> ToDomain(ProtoCIDPellaroKyc proto, IPublicCancellationToken cancellationToken);

    ProtoCIDPellaroKyc ToProto(KycProfile kycProfile);
}
