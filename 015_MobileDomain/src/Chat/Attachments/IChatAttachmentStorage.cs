/*
 * Stores attachment bytes by file name, checks whether a file exists, reads content back, and
 * prepares a file for opening, returning a string.
 */
using System.Threading.Tasks;

namespace Mobile.Domain.Chat.Attachments
{
	public interface IChatAttachmentStorage
	{
		Task SaveAsync(string fileName, byte[] bytes);

		bool FileExists(string fileName);

		Task<string> PrepareFileToOpen(string fileName);

		Task<byte[]> GetContentAsync(string fileName);
	}
}
