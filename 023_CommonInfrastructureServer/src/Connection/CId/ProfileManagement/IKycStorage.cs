/*
 * Store for the KYC record on the server. Loading returns the record as an object result;
 * activation, document submission and updates return server results. KycUpdated passes the updated
 * record, and the store reports ready status.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Storage;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Core.Connection.Protobuf.CId.Messages;
using JetBrains.Annotations;

namespace Common.Infrastructure.Server.Connection.CId.ProfileManagement;

public interface IKycStorage : IReadyStatusProvider
{
    IPromise<GetObjectResult<ProtoCIDPellaroKyc>> LoadAsync();
    IPromise<ServerResult>                     ActivateAsync();

    event Action<ProtoCIDPellaroKyc> KycUpdated;

    IPromise<ServerResult> SubmitDocumentAsync(string name, ProtoCIDPellaroKycDocumentType type, string content);
    /// <summary>
    /// Takes both the original and the modified record, neither of which may be null.
    /// </summary>
    IPromise<ServerResult> UpdateKycAsync([NotNull] ProtoCIDPellaroKyc original, [NotNull] ProtoCIDPellaroKyc modified);
}
