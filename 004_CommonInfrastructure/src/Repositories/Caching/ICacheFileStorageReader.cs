/*
 * Reads a cache file at a path into a typed read result.
 */
namespace Common.Infrastructure.Repositories.Caching
{
    public interface ICacheFileStorageReader<TProtoObject>
    {
        CacheFileReadResult<TProtoObject> Read(string filePath);
    }
}
