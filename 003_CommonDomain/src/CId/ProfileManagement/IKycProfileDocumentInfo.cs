/*
 * Describes one uploaded KYC document: its name, validity flag, DocumentType and upload time in
 * UTC. It has an id through IDomainObjectWithId and IId.
 */
using Common.Domain.ProfileManagement;
using Core.Framework.Extension.Connection;
using System;

namespace Common.Domain.CId.ProfileManagement
{
    public interface IKycProfileDocumentInfo : IDomainObjectWithId, IId
    {
        string Name { get; }
        bool IsValid { get; }
        DocumentType Type { get; }
        DateTime UtcUploadDateTime { get; }
    }
}
