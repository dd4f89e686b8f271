using Common.Domain.Application.Ready;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Common.Domain.ProfileManagement;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using System;

namespace Common.Domain.CId.ProfileManagement
{
    /// <summary> Provides access to KYC profile data with all required operations to work with it.
    /// Warning! Work with profile only when the IsReady is true.
    /// </summary>
    public interface IKycProfileRepository : IReadyStatusProvider, ILoadingStatusProvider, IDisposable
    {
        /// <summary>
        /// Edits to this profile are kept locally until Save succeeds.
        /// </summary>
        IKycProfile KycProfile { get; }
        /// <summary>
        /// Per-field validity flags; check them before Save or ActivateAccount.
        /// </summary>
        IKycProfileValidityInformation KycProfileValidityInformation { get; }
        IRepositoryItems<IKycProfileDocumentInfo> Documents { get; }
        /// <summary>
        /// Sends the current profile fields to the server.
        /// </summary>
        IPromise<ServerResult> Save();
        /// <summary>
        /// Requests account activation from the current profile.
        /// </summary>
        IPromise<ServerResult> ActivateAccount();
        /// <summary>
        /// Uploads one document as raw bytes under the given name and type.
        /// </summary>
        IPromise<ServerResult> SubmitDocument(string name, DocumentType type, byte[] content);
    }
}
