/*
 * An IAsyncMobileCommand under its own type name, with no extra members.
 */
using Mobile.ViewModels.Commands.Async;

namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload
{
    public interface IKycAttachmentCommand : IAsyncMobileCommand
    {
    }
}
