namespace Mobile.Domain.Chat.Attachments.Extensions
{
    public static class AttachmentDownloadingStatusExtensions
    {
        /// <summary>
        /// A downloading attachment reports Downloading while in progress; any other status maps to
        /// null, meaning no status to show.
        /// </summary>
        public static AttachmentStatus? ToAttachmentStatus(this AttachmentDownloadingStatus uploadingStatus)
        {
            switch (uploadingStatus)
            {
                case AttachmentDownloadingStatus.InProgress:
                    return AttachmentStatus.Downloading;
                case AttachmentDownloadingStatus.Failed:
                    return AttachmentStatus.Failed;
                default:
                    return null;
            }
        }
    }
}
