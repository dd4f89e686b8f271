/*
 * Records upload and download states for each file, keyed by file id, and refreshes a single
 * file's status on request.
 */
namespace Mobile.Domain.Chat.Attachments
{
	public interface IChatAttachmentStatusUpdater
	{
		void UpdateUploadingStatus(long fileId, AttachmentUploadingStatus attachmentUploadingStatus);
		void UpdateDownloadingStatus(long fileId, AttachmentDownloadingStatus attachmentDownloadingStatus);
		void Refresh(long fileId);
	}
}
