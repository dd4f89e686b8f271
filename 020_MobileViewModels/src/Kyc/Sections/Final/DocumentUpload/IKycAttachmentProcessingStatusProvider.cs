using Mobile.ViewModels.Services.Files.Compressors;

namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload
{
    /// <summary>
    /// Tells whether a KYC document attachment is being compressed or otherwise processed.
    /// </summary>
    public interface IKycAttachmentProcessingStatusProvider : ICompressingStatusProvider
    {
    }
}
