/*
 * Keeps compressed image bytes keyed by file id; AddAsync adds an entry from an IFile under that
 * id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Mobile.Domain.Services.Files;

namespace Mobile.Domain.Chat.Attachments
{
	public interface IUploadedCompressedImageRepository
	{
		IReadOnlyDictionary<long, byte[]> Images { get; }

		Task AddAsync(long fileId, IFile file);
	}
}
