/*
 * Holds a named byte payload and reports whether it is strictly larger than 10,485,760 bytes (10
 * MiB).
 */
namespace Mobile.Domain.Services.Files
{
    public class File : IFile
    {
        public File(string name, byte[] data)
        {
            Name = name;
            Data = data;
        }

        public bool IsMaxFileSizeExceeded => Data.Length > MaxFileSizeInBytes;
        public string Name { get; }
        public byte[] Data { get; }
        public int MaxFileSizeInBytes { get; } = 10 * 1024 * 1024;
    }
}
