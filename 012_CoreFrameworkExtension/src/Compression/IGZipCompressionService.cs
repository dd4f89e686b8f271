/*
 * Compresses and decompresses byte arrays with GZip.
 */
namespace Core.Framework.Extension.Compression
{
	public interface IGZipCompressionService
	{
		byte[] Decompress(byte[] bytes);
		byte[] Compress(byte[] bytes);
	}
}
