/*
 * Chat command type for the attachment source picker; it adds no members.
 */
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    public interface IChatShowAttachmentSourcePickerCommand : IMobileCommand
    {
    }
}
