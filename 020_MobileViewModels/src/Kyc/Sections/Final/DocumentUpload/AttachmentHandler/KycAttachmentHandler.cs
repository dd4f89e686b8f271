/*
 * Handles files picked for KYC document upload. The base handler gets the file using the file
 * adapter, the compressor, the permission event source and the validation service, and then calls
 * Handle with it. Handle rejects a file that the document collection already holds and shows an
 * error message in that case. Otherwise it asks the collection to create a document for the file
 * and shows the error description if that fails. While a file is being fetched, the shared command
 * storage's IsGetPhotoStarted flag is true.
 */
using Common.Domain.Extensions;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Async;
using Mobile.Domain.Services.Files;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Kyc.Sections.Final.Persistence;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Files;
using Mobile.ViewModels.Services.Files.AttachmentHandlers;
using Mobile.ViewModels.Services.Files.Compressors;

namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.AttachmentHandler
{
    [Export(InstanceKind.PerDependency, typeof(IKycAttachmentHandler))]
    public class KycAttachmentHandler : AttachmentHandlerBase, IKycAttachmentHandler
    {
        private readonly IDialogService _dialogService;
        private readonly IKycProfileDocumentCommandStorage _storage;
        private readonly IKycProfileDocumentViewModelCollection _kycProfileDocumentViewModelCollection;

        public KycAttachmentHandler(IFileAdapter fileAdapter, IFileCompressor fileCompressor,
            IKycProfileDocumentViewModelCollection kycProfileDocumentViewModelCollection,
            IMediaPermissionRequestFailedEventSource mediaPermissionRequestFailedEventSource,
            IDialogService dialogService, IKycProfileDocumentCommandStorage storage, IAttachmentValidationService attachmentValidationService)
            : base(
                fileAdapter, fileCompressor, mediaPermissionRequestFailedEventSource, dialogService,
                attachmentValidationService)
        {
            _dialogService = dialogService;
            _storage = storage;
            _kycProfileDocumentViewModelCollection = kycProfileDocumentViewModelCollection;
        }

        /// <summary>
        /// Because this override is async void, the base caller does not wait for it, so the
        /// duplicate dialog or the document creation can finish after Handle returns.
        /// </summary>
        protected override async void Handle(IFile attachment)
        {
            // The duplicate check runs before Create, so the same file is never passed to Create a
            // second time. The user gets an error box with an OK button instead.
            if (_kycProfileDocumentViewModelCollection.Contains(attachment))
            {
                await _dialogService.ShowMessageBoxAsync(MobileStrings.Error, MobileStrings.TakePhoto_FileIsAlreadyExists,
                    MobileStrings.OK, PublicCancellationToken.None);
                return;
            }

            var result =
                await _kycProfileDocumentViewModelCollection.Create(attachment);
            // The error's Description is passed as it is and may be null when the result has no
            // Error.
            if (!result.Succeed)
                await _dialogService.ShowMessageBoxAsync(MobileStrings.Error, result.Error?.Description,
                    MobileStrings.OK, PublicCancellationToken.None);
        }

        protected override void OnGetFileStarted()
        {
            // The base step runs first, then the flag is set. OnGetFileFinished clears the flag in
            // the same order.
            base.OnGetFileStarted();
            _storage.IsGetPhotoStarted = true;
        }

        protected override void OnGetFileFinished()
        {
            base.OnGetFileFinished();
            _storage.IsGetPhotoStarted = false;
        }
    }
}
