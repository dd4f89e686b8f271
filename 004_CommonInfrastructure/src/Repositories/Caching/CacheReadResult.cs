/*
 * Raw deserialised cache contents, with the protection string stored alongside them, which the
 * reader compares with the file path.
 */
namespace Common.Infrastructure.Repositories.Caching
{
    public class CacheReadResult<T>
    {
        public T[] Items { get; }
        public string ProtectionData { get; }

        public CacheReadResult(T[] items, string protectionData)
        {
            Items = items;
            ProtectionData = protectionData;
        }
    }
}
