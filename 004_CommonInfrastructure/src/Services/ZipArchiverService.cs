/*
 * Wraps in-memory zip creation and zlib-style inflation behind one service. Each create method
 * builds an archive, adds one entry and returns the closed buffer, and the archive is disposed
 * when done.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using Common.Domain.Application;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;

namespace Common.Infrastructure.Services
{
    public class ZipArchiverService : IZipArchiverService
    {
        public ArraySegment<byte> CreateZipFileContainsBinaryFile(string fileName, byte[] data)
        {
            using (IInMemoryZipArchive memoryZipArchive = new InMemoryZipArchive())
            {
                memoryZipArchive.AddFile(fileName, data);
                return memoryZipArchive.CloseAndGetBuffer();
            }
        }

        public ArraySegment<byte> CreateZipFileContainsTextFile(string fileName, string text, Encoding encoding)
        {
            using (IInMemoryZipArchive memoryZipArchive = new InMemoryZipArchive())
            {
                // A null encoding falls back to UTF-8.
                memoryZipArchive.AddStringData(fileName, text, encoding ?? Encoding.UTF8);
                return memoryZipArchive.CloseAndGetBuffer();
            }
        }

        public byte[] UnzipBytesViaInflater(byte[] zippedBytes)
        {
            using (var unzippedStream = new MemoryStream())
            using (var zippedStream = new MemoryStream(zippedBytes))
            {
                // Reading two bytes checks the header and also moves the stream past it, because
                // DeflateStream expects raw deflate data without that header. A stream shorter
                // than two bytes yields -1 and fails the check.
                int firstByte = zippedStream.ReadByte();
                int secondByte = zippedStream.ReadByte();
                if (firstByte != 120 /* got from zlib.net.*/||
                    !secondByte.In(218, 1, 156))
                {
                    // A mismatch is only reported through the dev-fail service. Inflation then
                    // goes on unless that call throws.
                    Resolver.Instance.Resolve<IDevFailService>().FailIfNeeded("CTXM-9553 Incorrect ZLIB header. Please check GUI settings archive type");
                }

                // leaveOpen is true, and the outer using still disposes the input stream.
                using (var inflater = new DeflateStream(zippedStream, CompressionMode.Decompress, true))
                {
                    inflater.CopyTo(unzippedStream);
                    unzippedStream.Seek(0, SeekOrigin.Begin);
                    return unzippedStream.ToArray();
                }
            }
        }

        /// <summary>
        /// Returns a new archive that the caller owns and is responsible for disposing.
        /// </summary>
        [NotNull]
        public IInMemoryZipArchive CreateInMemoryZipArchive()
        {
            return new InMemoryZipArchive();
        }
    }
}
