/*
 * Reports, on the main thread, whether the newest upload of one document type was rejected,
 * recalculating whenever the profile's document collection raises Changed. The constructor
 * subscribes Invalidate, and Dispose removes it before the base disposal.
 */
using System.Linq;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.ProfileManagement;
using Common.Domain.Repositories.Collections;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Kyc.Sections.Final
{
    /// <summary>
    /// True when the latest uploaded document of the type was not accepted as valid; an older
    /// invalid upload no longer counts once a newer one is valid.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IKycProfileUploadDocumentErrorsProvider))]
    public class KycProfileUploadDocumentErrorsProvider : ValueSourcePerDependency<bool>, IKycProfileUploadDocumentErrorsProvider
    {
        private readonly DocumentType _documentType;
        private readonly IRepositoryItems<IKycProfileDocumentInfo> _documents;

        public KycProfileUploadDocumentErrorsProvider(DocumentType documentType, IKycProfileRepository kycProfileRepository)
            : base(ThreadKind.Main)
        {
            _documentType = documentType;
            _documents = kycProfileRepository.Documents;
            _documents.Changed += Invalidate;
        }

        protected override bool CalculateValue()
        {
            // The newest upload comes first; with no document of the type, FirstOrDefault gives
            // null, null?.IsValid is null and null == false is false, so no error shows.
            return _documents
                       .Where(info => info.Type == _documentType)
                       .OrderByDescending(info => info.UtcUploadDateTime)
                       .FirstOrDefault()?.IsValid == false;
        }

        public override void Dispose()
        {
            // Without this, the repository's collection would keep invalidating this disposed
            // source.
            _documents.Changed -= Invalidate;
            base.Dispose();
        }
    }
}
