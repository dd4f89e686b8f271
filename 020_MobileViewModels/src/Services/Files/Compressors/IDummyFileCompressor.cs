/*
 * An IFileCompressor with no added members, distinct only by its type.
 */
namespace Mobile.ViewModels.Services.Files.Compressors
{
    public interface IDummyFileCompressor : IFileCompressor
    {
    }
}
