/*
 * Pairs the outcome of a cache file read with its items. The reader supplies an empty array for
 * every state except a successful read.
 */
namespace Common.Infrastructure.Repositories.Caching
{
    public class CacheFileReadResult<T>
    {
        public T[] Items { get; }
        public CacheReadResultState State { get; }

        public CacheFileReadResult(CacheReadResultState state, T[] items)
        {
            Items = items;
            State = state;
        }
    }
}
