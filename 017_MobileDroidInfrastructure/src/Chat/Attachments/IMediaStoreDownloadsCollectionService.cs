using System.Threading.Tasks;

namespace Mobile.Droid.Infrastructure.Chat.Attachments
{
	/// <summary>
	/// Stores files in the platform downloads collection and reads them back by content uri.
	/// </summary>
	public interface IMediaStoreDownloadsCollectionService
	{
		/// <summary>
		/// Returns the uri of the new file, or null if it could not be saved.
		/// </summary>
		Task<string> AddFile(string fileName, byte[] bytes);

		bool IsUriAvailable(string uri);

		Task<byte[]> GetContent(string uri);
	}
}
