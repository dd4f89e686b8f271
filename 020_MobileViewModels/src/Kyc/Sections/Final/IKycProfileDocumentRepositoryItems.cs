/*
 * Describes a disposable set of uploaded document infos with events for added items, removed items
 * and clearing. SubmitDocument takes a name and a byte array and returns a promise of
 * ServerResult.
 */
using System;
using System.Collections.Generic;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;

namespace Mobile.ViewModels.Kyc.Sections.Final
{
    public interface IKycProfileDocumentRepositoryItems : IDisposable
    {
        event Action<IEnumerable<IKycProfileDocumentInfo>> ItemsAdded;
        event Action<IEnumerable<IKycProfileDocumentInfo>> ItemsRemoved;
        event Action Cleared;

        IEnumerable<IKycProfileDocumentInfo> Items { get; }

        IPromise<ServerResult> SubmitDocument(string documentName, byte[] documentData);
    }
}
