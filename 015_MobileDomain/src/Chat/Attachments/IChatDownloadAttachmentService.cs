/*
 * Downloads an attachment's bytes by file id and expected size, raising progress events as
 * (fileId, progress) tuples.
 */
using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Chat.Attachments
{
	public interface IChatDownloadAttachmentService
	{
		event Action<(long fileId, int progress)> AttachmentDownloadProgressChanged;
		Task<byte[]> DownloadAttachmentAsync(long fileId, long size, IPublicCancellationToken cancellationToken);
	}
}
