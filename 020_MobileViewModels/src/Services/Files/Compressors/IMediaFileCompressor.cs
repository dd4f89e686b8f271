/*
 * Adds nothing to IFileCompressor; only the interface type sets it apart.
 */
namespace Mobile.ViewModels.Services.Files.Compressors
{
    public interface IMediaFileCompressor : IFileCompressor
    {
    }
}
