/*
 * Resolves a shared URI string into an IFile.
 */
using Mobile.Domain.Services.Files;

namespace Mobile.Domain.Chat.Attachments
{
	public interface ISharedAttachmentReader
	{
		IFile GetFile(string uri);
	}
}
