/*
 * Disposable in-memory zip builder: add text entries with an encoding or byte entries, then
 * CloseAndGetBuffer returns an ArraySegment.
 */
using System;
using System.Text;

namespace Common.Infrastructure.Services
{
    public interface IInMemoryZipArchive : IDisposable
    {
        void AddStringData(string entryName, string data, Encoding encoding);

        void AddFile(string entryName, byte[] data);

        ArraySegment<byte> CloseAndGetBuffer();
    }
}
