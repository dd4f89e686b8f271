/*
 * Compresses image bytes asynchronously according to CompressImageOptions.
 */
using System.Threading.Tasks;

namespace Mobile.Domain.Chat.Attachments
{
	public interface ICompressImageService
	{
		Task<byte[]> CompressAsync(byte[] content, CompressImageOptions options);
	}
}
