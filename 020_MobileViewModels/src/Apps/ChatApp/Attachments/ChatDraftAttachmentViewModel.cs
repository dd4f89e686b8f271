/*
 * Display wrapper for a file in the message draft. It computes the name and size text once, from
 * the file data's length, in the constructor.
 */
using Core.Container.Attributes;
using Mobile.Domain.Services.Files;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    [Export(InstanceKind.PerDependency, typeof(IChatDraftAttachmentViewModel))]
    public class ChatDraftAttachmentViewModel : IChatDraftAttachmentViewModel
    {
        public ChatDraftAttachmentViewModel(IFile file, IChatAttachmentInfoFormatter infoFormatter)
        {
            Attachment = file;

            Name = file.Name;

            var size = infoFormatter.Format(Name, file.Data.Length);
            // The formatter output is wrapped in parentheses, for example "(" + formatted size +
            // ")".
            Info = $"({size})";
        }

        public string Name { get; }

        public string  Info { get; }

        public IFile Attachment { get; }
    }
}
