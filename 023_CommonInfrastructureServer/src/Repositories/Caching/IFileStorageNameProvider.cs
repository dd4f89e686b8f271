/*
 * Exposes a cache folder and a Try-pattern lookup that can fail to yield a file path.
 */
namespace Common.Infrastructure.Server.Repositories.Caching
{
    public interface IFileStorageNameProvider
    {
        string CacheFolder { get; }

        bool TryGetFilePath(out string filePath);
    }
}
