/*
 * Tracks an attachment upload: none started, in progress, or failed.
 */
namespace Mobile.Domain.Chat.Attachments
{
	public enum AttachmentUploadingStatus
	{
		None,
		InProgress,
		Failed,
	}
}
