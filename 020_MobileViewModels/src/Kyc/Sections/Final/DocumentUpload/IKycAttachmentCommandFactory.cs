/*
 * Creates an attachment command from a file adapter, a file compressor and a document view model
 * collection.
 */
using Mobile.Domain.Services.Files;
using Mobile.ViewModels.Services.Files.Compressors;

namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload
{
    public interface IKycAttachmentCommandFactory
    {
        IKycAttachmentCommand Create(IFileAdapter photoAdapter, IFileCompressor fileCompressor, IKycProfileDocumentViewModelCollection profileDocumentViewModelCollection);
    }
}
