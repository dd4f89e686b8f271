/*
 * Builds the local file name for a chat attachment by inserting its id between the name and the
 * extension.
 */
using System.IO;
using Core.Container.Attributes;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    [Export(InstanceKind.Single, typeof(IChatAttachmentFileNameProvider))]
    public class ChatAttachmentFileNameProvider : IChatAttachmentFileNameProvider
    {
        public string GetFileName(long attachmentId, string attachmentName)
        {
            var attachmentExtension = Path.GetExtension(attachmentName);
            var attachmentNameWithoutExtension = attachmentName.GetFileNameWithoutExtension();


            // Path.GetExtension keeps the leading dot, so the template adds none. Attachments that
            // share a name but have different ids get different file names.
            return $"{attachmentNameWithoutExtension}_{attachmentId}{attachmentExtension}";
        }
    }
}
