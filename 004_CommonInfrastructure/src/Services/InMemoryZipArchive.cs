/*
 * Builds a zip archive entirely in memory: each entry is written into a ZipArchive in create mode
 * over a MemoryStream, with UTF-8 entry names and optimal compression. CloseAndGetBuffer finishes
 * the archive and returns the written bytes. Dispose releases both streams, and after it every
 * public method, Dispose included, throws ObjectDisposedException.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Common.Infrastructure.Services
{
    public class InMemoryZipArchive : IInMemoryZipArchive
    {
        private readonly MemoryStream _baseOutputStream;
        private readonly ZipArchive _zipStream;
        private bool _disposed;

        public InMemoryZipArchive()
        {
            _baseOutputStream = new MemoryStream();
            // leaveOpen keeps the MemoryStream usable after the ZipArchive is disposed, which
            // CloseAndGetBuffer relies on to read the finished bytes.
            _zipStream = new ZipArchive(_baseOutputStream, ZipArchiveMode.Create, leaveOpen: true, entryNameEncoding: Encoding.UTF8);
        }

        public void AddStringData(string entryName, string data, Encoding encoding)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(nameof(InMemoryZipArchive));
            }

            AddFile(entryName, encoding.GetBytes(data));
        }

        public void AddFile(string entryName, byte[] data)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(nameof(InMemoryZipArchive));
            }

            var zipEntry = _zipStream.CreateEntry(entryName, CompressionLevel.Optimal);
            
            using (var stream = zipEntry.Open())
            {
                stream.Write(data);
            }
        }

        public ArraySegment<byte> CloseAndGetBuffer()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(nameof(InMemoryZipArchive));
            }

            // Disposing the ZipArchive writes the central directory, so the bytes are only a
            // complete archive after this, and no entries can be added later.
            _zipStream.Dispose();

            // GetBuffer returns the stream's own array, which can be longer than the data, so the
            // segment is cut at Position; checked throws OverflowException if that length exceeds
            // the int range.
            return new ArraySegment<byte>(
                _baseOutputStream.GetBuffer(),
                0,
                checked((int)_baseOutputStream.Position));
        }

        public void Dispose()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(nameof(InMemoryZipArchive));
            }

            _disposed = true;
            _zipStream.Dispose();
            _baseOutputStream.Dispose();
        }
    }
}
