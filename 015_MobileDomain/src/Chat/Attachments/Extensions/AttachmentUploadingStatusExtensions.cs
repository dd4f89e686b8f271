/*
 * Maps an upload status to the attachment status shown for it: InProgress becomes Uploading,
 * Failed becomes Failed, and every other value becomes null, meaning no status to show.
 */
namespace Mobile.Domain.Chat.Attachments.Extensions
{
    public static class AttachmentUploadingStatusExtensions
    {
        public static AttachmentStatus? ToAttachmentStatus(this AttachmentUploadingStatus uploadingStatus)
        {
            switch (uploadingStatus)
            {
                case AttachmentUploadingStatus.InProgress:
                    return AttachmentStatus.Uploading;
                case AttachmentUploadingStatus.Failed:
                    return AttachmentStatus.Failed;
                default:
                    return null;
            }
        }
    }
}
