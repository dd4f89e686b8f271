/*
 * Passes byte reads and writes straight to the static File methods behind IReadWriteFileService,
 * the interface FileService takes in its constructor.
 */
namespace Core.Framework.Extension.FileManagement
{
    using global::System.IO;
    using global::System.Threading;
    using global::System.Threading.Tasks;

    public class ReadWriteFileService : IReadWriteFileService
    {
        public Task WriteAllBytesAsync(string fullFileName, byte[] bytes)
        {
            // CancellationToken.None means a started write cannot be cancelled by the caller.
            return File.WriteAllBytesAsync(fullFileName, bytes, CancellationToken.None);
        }

        public byte[] ReadAllBytes(string path)
        {
            return File.ReadAllBytes(path);
        }

        public Task<byte[]> ReadAllBytesAsync(string path)
        {
            return File.ReadAllBytesAsync(path, CancellationToken.None);
        }
    }
}
