using System;
using Common.Domain.Equality;
using Common.Domain.ProfileManagement;
using Core.Framework.Extension.Connection;
using static Core.Framework.Extension.Extensions.EventExtensions;

namespace Common.Domain.CId.ProfileManagement
{
    /// <summary>
    ///  Profile document data model
    /// </summary>
    public class KycProfileDocumentInfo : IKycProfileDocumentInfo, IDomainObjectWithId,
        IUpdatable<KycProfileDocumentInfo>
    {
        /// <summary>
        ///  Unique document id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        ///  Document name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///  Document validation status
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        ///  Profile document type
        /// </summary>
        public DocumentType Type { get; set; }

        /// <summary>
        ///  Document upload UTC date-time
        /// </summary>
        public DateTime UtcUploadDateTime { get; set; }

        /// <summary>
        ///  Sets all fields with other fields
        /// </summary>
        /// <param name="other">New profile document data</param>
        public void UpdateFrom(KycProfileDocumentInfo other)
        {
            // Id and UtcUploadDateTime are not copied, so the identity and upload time stay as
            // they were.
            Name = other.Name;
            IsValid = other.IsValid;
            Type = other.Type;

            // Updated is raised once after all fields are set, so handlers never see a
            // half-updated document.
            Updated.Raise();
        }

        /// <summary>
        ///  Called after all fields are updated
        /// </summary>
        public event Action Updated;
    }
}
