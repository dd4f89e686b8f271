/*
 * Reads and writes whole files as byte arrays, with asynchronous forms of both.
 */
using System.Threading.Tasks;

namespace Core.Framework.Extension.FileManagement
{
	public interface IReadWriteFileService
	{
		Task WriteAllBytesAsync(string fullFileName, byte[] bytes);

		byte[] ReadAllBytes(string path);
		Task<byte[]> ReadAllBytesAsync(string path);
	}
}
