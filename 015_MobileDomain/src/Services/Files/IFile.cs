/*
 * Describes a file: name, bytes, a byte-size limit and a flag for exceeding it.
 */
namespace Mobile.Domain.Services.Files
{
    public interface IFile
    {
        bool IsMaxFileSizeExceeded { get; }
        string Name { get; }
        byte[] Data { get; }
        int MaxFileSizeInBytes { get; }
    }
}
