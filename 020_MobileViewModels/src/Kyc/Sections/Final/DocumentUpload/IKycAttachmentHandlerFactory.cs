/*
 * Builds an attachment handler from the same three inputs that IKycAttachmentCommandFactory takes:
 * a file adapter, a file compressor and the document view model collection.
 */
using Mobile.Domain.Services.Files;
using Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.AttachmentHandler;
using Mobile.ViewModels.Services.Files.Compressors;

namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload
{
    public interface IKycAttachmentHandlerFactory
    {
        IKycAttachmentHandler Create(IFileAdapter fileAdapter, IFileCompressor fileCompressor, IKycProfileDocumentViewModelCollection kycProfileDocumentViewModelCollection);
    }
}
