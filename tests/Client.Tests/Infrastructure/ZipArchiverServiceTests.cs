/*
 * Checks that UnzipBytesViaInflater turns a zlib stream, with its two-byte header, back into
 * exactly the bytes that were compressed.
 */
using System.IO;
using System.IO.Compression;
using System.Text;
using Common.Infrastructure.Services;
using Xunit;

namespace Client.Tests.Infrastructure
{
    public class ZipArchiverServiceTests
    {
        [Fact]
        public void UnzipBytesViaInflater_SkipsZlibHeaderAndInflatesTheRest()
        {
            // The 3000-character run makes the compressed form much shorter than the input, so the
            // round trip exercises real inflation.
            var data = Encoding.UTF8.GetBytes("{\"layout\":[1,2,3]}" + new string('a', 3000));
            byte[] zlibBytes;
            using (var output = new MemoryStream())
            {
                // leaveOpen keeps the memory stream readable after the zlib stream is disposed,
                // and disposing it is what writes the final block and the Adler-32 trailer.
                using (var zlib = new ZLibStream(output, CompressionLevel.Optimal, leaveOpen: true))
                {
                    zlib.Write(data, 0, data.Length);
                }
                zlibBytes = output.ToArray();
            }

            var unzipped = new ZipArchiverService().UnzipBytesViaInflater(zlibBytes);

            Assert.Equal(data, unzipped);
        }
    }
}
