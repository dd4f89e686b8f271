/*
 * Separate attachment handler type that adds nothing to IAttachmentHandler.
 */
using Mobile.ViewModels.Services.Files.AttachmentHandlers;

namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.AttachmentHandler
{
    public interface IKycAttachmentHandler : IAttachmentHandler
    {
    }
}
