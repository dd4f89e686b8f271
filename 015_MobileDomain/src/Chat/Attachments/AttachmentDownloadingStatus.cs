/*
 * Tracks an attachment download: none started, in progress, or failed.
 */
namespace Mobile.Domain.Chat.Attachments
{
	public enum AttachmentDownloadingStatus
	{
		None,
		InProgress,
		Failed,
	}
}
