/*
 * Builds KycAttachmentHandler instances by combining per-call inputs (file adapter, compressor and
 * document collection) with four services injected once into this single factory: the media
 * permission failure event source, the dialog service, the profile document command storage and
 * the attachment validation service. KycAttachmentCommand calls Create from its constructor. As a
 * result, each command gets its own handler, while these services are shared by every handler this
 * factory produces.
 */
using Common.Domain.Connection;
using Core.Container.Attributes;
using Mobile.Domain.Services.Files;
using Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.AttachmentHandler;
using Mobile.ViewModels.Kyc.Sections.Final.Persistence;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Files;
using Mobile.ViewModels.Services.Files.AttachmentHandlers;
using Mobile.ViewModels.Services.Files.Compressors;

namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload
{
    [Export(InstanceKind.Single, typeof(IKycAttachmentHandlerFactory))]
    public class KycAttachmentHandlerFactory : IKycAttachmentHandlerFactory
    {
        /// <summary>
        /// These four fields are set only in the constructor and passed unchanged to every handler
        /// created.
        /// </summary>
        private readonly IAttachmentValidationService _attachmentValidationService;
        private readonly IDialogService _dialogService;
        private readonly IMediaPermissionRequestFailedEventSource _mediaPermissionRequestFailedEventSource;
        private readonly IKycProfileDocumentCommandStorage _storage;

        public KycAttachmentHandlerFactory(
            IMediaPermissionRequestFailedEventSource mediaPermissionRequestFailedEventSource,
            IDialogService dialogService,
            IKycProfileDocumentCommandStorage storage,
            IAttachmentValidationService attachmentValidationService)
        {
            _mediaPermissionRequestFailedEventSource = mediaPermissionRequestFailedEventSource;
            _dialogService = dialogService;
            _storage = storage;
            _attachmentValidationService = attachmentValidationService;
        }

        public IKycAttachmentHandler Create(
            IFileAdapter fileAdapter,
            IFileCompressor fileCompressor,
            IKycProfileDocumentViewModelCollection kycProfileDocumentViewModelCollection)
        {
            // The per-call values come first and the stored services follow. The handler's
            // constructor parameters must stay in this order.
            return new KycAttachmentHandler(fileAdapter, fileCompressor, kycProfileDocumentViewModelCollection,
                _mediaPermissionRequestFailedEventSource, _dialogService, _storage, _attachmentValidationService);
        }
    }
}
