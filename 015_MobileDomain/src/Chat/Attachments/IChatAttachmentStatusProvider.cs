/*
 * Returns an attachment's status by id and name; Changed reports the id that was affected.
 */
using System;

namespace Mobile.Domain.Chat.Attachments
{
	public interface IChatAttachmentStatusProvider
	{
		AttachmentStatus GetStatus(long attachmentId, string attachmentName);

		event Action<long> Changed;
	}
}
