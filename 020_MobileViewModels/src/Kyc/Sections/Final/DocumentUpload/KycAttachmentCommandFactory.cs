/*
 * Creates KycAttachmentCommand instances from a single exported factory. The handler factory,
 * cancellation token factory and connection status provider are injected once and passed to every
 * command. The file adapter, compressor and document collection are supplied on each call. Each
 * Create call returns a new command, and that command keeps its own subscription to the connection
 * status provider until the caller disposes it.
 */
using Common.Domain.Connection;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Services.Files;
using Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.AttachmentHandler;
using Mobile.ViewModels.Services.Files.Compressors;

namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload
{
    [Export(InstanceKind.Single, typeof(IKycAttachmentCommandFactory))]
    public class KycAttachmentCommandFactory : IKycAttachmentCommandFactory
    {
        /// <summary>
        /// Injected once and passed to every command, so all commands react to the same readiness
        /// source.
        /// </summary>
        private readonly ICIdMainConnectionStatusProvider _connectionStatusProvider;
        private readonly IKycAttachmentHandlerFactory _kycAttachmentHandlerFactory;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;

        public KycAttachmentCommandFactory(
            IKycAttachmentHandlerFactory kycAttachmentHandlerFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            ICIdMainConnectionStatusProvider connectionStatusProvider)
        {
            _kycAttachmentHandlerFactory = kycAttachmentHandlerFactory;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            _connectionStatusProvider = connectionStatusProvider;
        }

        public IKycAttachmentCommand Create(
            IFileAdapter photoAdapter,
            IFileCompressor fileCompressor,
            IKycProfileDocumentViewModelCollection profileDocumentViewModelCollection)
        {
            // Each call builds a separate command with its own handler. Two commands created with
            // the same collection write into the same document list.
            return new KycAttachmentCommand(photoAdapter, fileCompressor, profileDocumentViewModelCollection,
                _kycAttachmentHandlerFactory, _privateCancellationTokenFactory, _connectionStatusProvider);
        }
    }
}
