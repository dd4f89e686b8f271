/*
 * Starts an attachment upload without returning a task; progress is reported through
 * AttachmentUploadProgressChanged, keyed by file id.
 */
using System;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Services.Files;

namespace Mobile.Domain.Chat.Attachments
{
	public interface IChatUploadAttachmentService
	{
		event Action<(long fileId, int progress)> AttachmentUploadProgressChanged;
		void UploadAttachment(long fileId, IFile file, IPublicCancellationToken cancellationToken);
	}
}
