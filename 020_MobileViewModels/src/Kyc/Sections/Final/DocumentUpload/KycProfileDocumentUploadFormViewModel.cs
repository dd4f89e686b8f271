/*
 * Assembles the KYC document upload form. It builds one document view model collection from the
 * repository items and one media compressor from the processing status provider. It then creates a
 * take-photo command and a pick-photo command that share both objects. Because both commands write
 * into the same collection, documents added through either one appear in the single Documents list
 * exposed to the UI thread. Dispose releases both commands and that list.
 */
using Common.ViewModels;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Services.Files.Adapters;
using Mobile.ViewModels.Services.Files.Compressors;

namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload
{
    [Export(InstanceKind.PerDependency, typeof(IKycProfileDocumentUploadFormViewModel))]
    public class KycProfileDocumentUploadFormViewModel : TabOrScreenViewModel, IKycProfileDocumentUploadFormViewModel
    {
        public KycProfileDocumentUploadFormViewModel(
            IKycProfileDocumentRepositoryItems kycProfileDocumentRepositoryItems,
            IKycAttachmentProcessingStatusProvider kycAttachmentProcessingStatusProvider,
            IFactory<IKycProfileDocumentRepositoryItems, IKycProfileDocumentViewModelCollection>
                profileDocumentViewModelCollectionFactory,
            IKycAttachmentCommandFactory kycAttachmentCommandFactory,
            IPickPhotoAdapter pickPhotoAdapter,
            ITakePhotoAdapter takePhotoAdapter,
            IFactory<ICompressingStatusProvider, IMediaFileCompressor> mediaFileCompressorFactory)
        {
            // A single collection backs both commands, so photos taken and files picked end up in
            // one list.
            var profileDocumentViewModelCollection =
                profileDocumentViewModelCollectionFactory.Create(kycProfileDocumentRepositoryItems);
            // The processing status provider is passed in as the compressor's status provider, so
            // compression done by either command reports to the same source.
            var mediaFileCompressor = mediaFileCompressorFactory.Create(kycAttachmentProcessingStatusProvider);
            TakeDocumentCommand =
                kycAttachmentCommandFactory.Create(takePhotoAdapter, mediaFileCompressor,
                    profileDocumentViewModelCollection);
            PickDocumentCommand =
                kycAttachmentCommandFactory.Create(pickPhotoAdapter, mediaFileCompressor,
                    profileDocumentViewModelCollection);

            // Documents wraps the collection's internal list for use on the UI thread.
            Documents = profileDocumentViewModelCollection.AsUIThreadCollection();
        }

        public IUIThreadCollection<IKycProfileSingleDocumentViewModel> Documents { get; }
        public IAsyncMobileCommand PickDocumentCommand { get; }
        public IAsyncMobileCommand TakeDocumentCommand { get; }

        public void Dispose()
        {
            // The commands are disposed before the list, which removes their connection
            // subscriptions first.
            PickDocumentCommand.Dispose();
            TakeDocumentCommand.Dispose();
            Documents.Dispose();
        }
    }
}
