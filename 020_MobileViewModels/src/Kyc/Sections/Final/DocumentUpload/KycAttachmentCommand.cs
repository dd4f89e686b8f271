/*
 * Wraps an attachment handler, built from the given file adapter, compressor and document
 * collection, into a command that can run only while the connection status provider reports ready.
 * The constructor subscribes to IsReadyChanged so that each readiness change makes bound controls
 * query CanExecute again. Dispose removes that subscription before disposing the base.
 */
using Common.Domain.Connection;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Services.Files;
using Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.AttachmentHandler;
using Mobile.ViewModels.Services.Files;
using Mobile.ViewModels.Services.Files.Compressors;

namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload
{
    [Export(InstanceKind.PerDependency, typeof(IKycAttachmentCommand))]
    public class KycAttachmentCommand : AttachmentCommandBase, IKycAttachmentCommand
    {
        private readonly ICIdMainConnectionStatusProvider _connectionStatusProvider;

        public KycAttachmentCommand(
            IFileAdapter photoAdapter,
            IFileCompressor fileCompressor,
            IKycProfileDocumentViewModelCollection profileDocumentViewModelCollection,
            IKycAttachmentHandlerFactory kycAttachmentHandlerFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            ICIdMainConnectionStatusProvider connectionStatusProvider)
            : base(
                null,
                kycAttachmentHandlerFactory.Create(photoAdapter, fileCompressor, profileDocumentViewModelCollection),
                privateCancellationTokenFactory)
        {
            _connectionStatusProvider = connectionStatusProvider;
            // From here until Dispose, the provider holds a reference to this command through the
            // handler.
            _connectionStatusProvider.IsReadyChanged += OnConnectionIsReadyChanged;
        }

        private void OnConnectionIsReadyChanged()
        {
            // Readiness is part of CanExecuteForMainThread, so a change must raise
            // CanExecuteChanged or bound buttons keep their old enabled state.
            RaiseCanExecuteChanged();
        }

        protected override bool CanExecuteForMainThread()
        {
            // Both checks must pass: if the base allows execution but the connection is not ready,
            // the result is false.
            return base.CanExecuteForMainThread() && _connectionStatusProvider.IsReady;
        }

        public override void Dispose()
        {
            // Unsubscribing first means no later readiness change calls RaiseCanExecuteChanged on
            // a command that is being torn down.
            _connectionStatusProvider.IsReadyChanged -= OnConnectionIsReadyChanged;
            base.Dispose();
        }
    }
}
