/*
 * Returns the underlying byte buffer of a memory stream.
 */
using System.IO;

namespace Core.Framework.Extension.FileManagement
{
	public interface IMemoryStreamService
	{
		byte[] GetBuffer(MemoryStream memoryStream);
	}
}
