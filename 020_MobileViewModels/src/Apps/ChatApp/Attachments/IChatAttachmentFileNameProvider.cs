/*
 * Maps an attachment id and an attachment name to a file name.
 */
namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    public interface IChatAttachmentFileNameProvider
    {
        string GetFileName(long attachmentId, string attachmentName);
    }
}
