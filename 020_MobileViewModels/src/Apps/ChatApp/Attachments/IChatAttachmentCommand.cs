/*
 * Async mobile command type for chat attachments; it adds no members.
 */
using Mobile.ViewModels.Commands.Async;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    public interface IChatAttachmentCommand : IAsyncMobileCommand
    {
    }
}
