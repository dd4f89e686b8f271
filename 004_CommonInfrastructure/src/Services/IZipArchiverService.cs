/*
 * Zip helpers that wrap one text or binary file into a zip buffer, inflate zipped bytes, or create
 * an IInMemoryZipArchive for several entries.
 */
using System;

namespace Common.Infrastructure.Services
{
    public interface IZipArchiverService
    {
        ArraySegment<byte> CreateZipFileContainsBinaryFile(string fileName, byte[] data);

        ArraySegment<byte> CreateZipFileContainsTextFile(string fileName, string text, System.Text.Encoding encoding);

        byte[] UnzipBytesViaInflater(byte[] zippedBytes);

        IInMemoryZipArchive CreateInMemoryZipArchive();
    }
}
