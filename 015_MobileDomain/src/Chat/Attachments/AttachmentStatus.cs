/*
 * The overall state of a chat attachment, from uploading to deleted, as returned by GetStatus.
 */
namespace Mobile.Domain.Chat.Attachments
{
	public enum AttachmentStatus
	{
		Uploading,
		ReadyToDownload,
		Downloading,
		Exists,
		Failed,
		None,
		Deleted,
	}
}
