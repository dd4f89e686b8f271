/*
 * Cache read outcomes: read successfully, file not found, or file corrupted.
 */
namespace Common.Infrastructure.Repositories.Caching
{
    public enum CacheReadResultState
    {
        ReadSuccessfully,
        FileNotFound,
        FileCorrupted
    }
}
