using Common.Domain.CId.ProfileManagement;
using Common.Infrastructure.Server.ProfileManagement.Translation;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Time;

using Common.Infrastructure.Server.ProfileManagement.Translation.Extensions;

namespace Common.Infrastructure.Server.Connection.CId.ProfileManagement.Translation
{
    /// <summary>
    /// Registered under the "ProfileManagement" key alongside the storage.
    /// </summary>
    [Export(InstanceKind.Single, "ProfileManagement", typeof(IKycDocumentsTranslator))]
    public class KycDocumentsTranslator : IKycDocumentsTranslator
    {
        /// <summary>
        /// Produces one display entry per stored document, in the same order as the profile's
        /// document list.
        /// </summary>
        public KycProfileDocumentInfo[] ToDomain(ProtoCIDPellaroKyc proto)
        {
            return proto.Document.SelectArray(CreateDocumentInfo);
        }

        /// <summary>
        /// The upload time arrives as Unix milliseconds and is turned into a UTC DateTime.
        /// </summary>
        private static KycProfileDocumentInfo CreateDocumentInfo(ProtoCIDPellaroKycDocument proto)
        {
            return new KycProfileDocumentInfo
            {
                Id = proto.DocumentId,
                Type = proto.Type.ToDomain(),
                Name = proto.DocumentDisplayName,
                IsValid = proto.DocumentValid,
                UtcUploadDateTime = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(proto.UtcUploadTimestamp)
            };
        }
    }
}
