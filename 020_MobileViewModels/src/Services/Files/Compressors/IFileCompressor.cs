/*
 * Asynchronously compresses a non-null file and yields a non-null file.
 */
using System.Threading.Tasks;
using JetBrains.Annotations;
using Mobile.Domain.Services.Files;

namespace Mobile.ViewModels.Services.Files.Compressors
{
    public interface IFileCompressor
    {
        [ItemNotNull]
        Task<IFile> CompressAsync([NotNull] IFile file);
    }
}
