/*
 * Formats an attachment's name and byte size into one display string.
 */
namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    public interface IChatAttachmentInfoFormatter
    {
        string Format(string name, long sizeInBytes);
    }
}
