using System.IO;
using System.IO.Compression;
using Core.Container.Attributes;
using Core.Framework.Extension.Compression;

namespace Core.Framework.Extension.Implementation.Compression
{
	[Export(InstanceKind.Single, typeof(IGZipCompressionService))]
	public class GZipCompressionService : IGZipCompressionService
	{
		/// <summary>
		/// Bytes that are not gzip data throw InvalidDataException.
		/// </summary>
		public byte[] Decompress(byte[] bytes)
		{
			using (var input = new MemoryStream(bytes))
			using (var gZipStream = new GZipStream(input, CompressionMode.Decompress))
			using (var output = new MemoryStream())
			{
				gZipStream.CopyTo(output);
				return output.ToArray();
			}
		}

		public byte[] Compress(byte[] bytes)
		{
			using (var output = new MemoryStream())
			{
				// The gzip stream must be closed before the output is read, to write its footer.
				using (var gZipStream = new GZipStream(output, CompressionMode.Compress, leaveOpen: true))
				{
					gZipStream.Write(bytes, 0, bytes.Length);
				}

				return output.ToArray();
			}
		}
	}
}
